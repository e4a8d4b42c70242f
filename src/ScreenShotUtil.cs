using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine.UI;
using Object = System.Object;

public class ScreenShotUtil
{
    public static float screenFactor = Screen.width / ScreenDevice.DatumResolution.x;

    private Sprite sprite;
    private int width;
    private int height;
    private Texture2D texture;
    
    public void GetScreenShot(RectTransform rectTransform,Action<Texture2D> action)
    {
        ContextEntranceUtils.StaticStartCoroutine(GetScreen(rectTransform,action));
    }

    public static Rect GetNewRect(Rect rect)
    {
        return new Rect(rect.position,rect.size);
    }
    private IEnumerator GetScreen(RectTransform rectTransform,Action<Texture2D> action=null)
    {
        // Reading waits for the end of the frame, so the finished frame is in the framebuffer when
        // ReadPixels runs.
        yield return new WaitForEndOfFrame();
        // Width and height are scaled from reference-resolution units to screen pixels; with a
        // screen 1080 wide, a reference width of 720 and a rect 200 wide, width is 300. They are
        // set after the wait, so another capture in the same frame cannot change them.
        width = (int)(rectTransform.rect.width * screenFactor);
        height = (int)(rectTransform.rect.height * screenFactor);
        Vector2 startPos = GetStartPos(rectTransform);
      
        texture = new Texture2D(width,height,TextureFormat.ARGB32, false);
        // The capture rectangle starts at the computed lower-left corner in screen pixels.
        texture.ReadPixels(new Rect(startPos.x,startPos.y,width,height), 0, 0);
        texture.Apply();
        action?.Invoke(texture);
    }

    private Vector2 GetStartPos(RectTransform rectTransform)
    {
        Vector2 pos = RectTransformUtility.WorldToScreenPoint(Singleton<UIModel>.Instance.UI2DCamera, rectTransform.position);

        Vector2 pivot = rectTransform.pivot;
        
        // Subtracting size times pivot moves from the pivot to the lower-left corner; with pivot
        // 0.5 and width 300, x is pos.x minus 150.
        int x= (int)(pos.x-width*pivot.x);
        int y= (int)(pos.y-height*pivot.y);
        
        return new Vector2(x,y);
    }
}
