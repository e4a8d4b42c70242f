/*
 * Positions and shows the beginner-guide panel at a world position. Show converts that position
 * through the UI camera to a screen point, then to a local point in the parent rectangle. For a
 * non-answer target the point is shifted half a word size right and down, and the panel's x is
 * clamped to [xMin, xMax]. The arrow is then offset by the distance the clamp moved the panel, so
 * it still points at the target. Show brings the panel to the front and Hide deactivates it.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;
using com.bribevex.SDK.UI;
using com.bribevex.SDK;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomBeginnerGuidElementView : UIElementView
    {
        /// <summary>
        /// Range the panel's anchored x may take; anything beyond it is made up by moving the arrow
        /// instead.
        /// </summary>
        public const int xMin = 190;
        public const int xMax = 530;
        [AutoUIInject("JianTou")]
        public RectTransform JianTou;
        [AutoUIInject("Hint")]
        public RectTransform Hint;
        public IdiomBeginnerGuidElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }
        public void Show(Vector2 position, bool isAnswer)
        {
            Vector3 screenPos = Singleton<UIModel>.Instance.UI2DCamera.WorldToScreenPoint(position);
            Vector2 pos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(Transform.parent.GetComponent<RectTransform>(), screenPos, Singleton<UIModel>.Instance.UI2DCamera, out pos);
            LogManager.LogError(new object[] { "  ", pos });
            if (!isAnswer)
            {
                pos += new Vector2(Singleton<IdiomModel>.Instance.WordSize / 2, -Singleton<IdiomModel>.Instance.WordSize / 2);
                RectTransform.anchoredPosition = new Vector2(Mathf.Clamp(pos.x, xMin, xMax), pos.y);
                // Example: pos.x 150 gives panel x 190 and arrow x -40; pos.x 600 gives panel x
                // 530 and arrow x 70.
                if (pos.x < xMin)
                {
                    JianTou.anchoredPosition = new Vector2(pos.x - xMin, JianTou.anchoredPosition.y);
                }
                else if (pos.x > xMax)
                {
                    JianTou.anchoredPosition = new Vector2(pos.x - xMax, JianTou.anchoredPosition.y);
                }
                else
                {
                    JianTou.anchoredPosition = new Vector2(0, JianTou.anchoredPosition.y);
                }
            }
            else
            {
                // Answer tiles use the converted point as is, with no shift, clamp or arrow
                // change.
                RectTransform.anchoredPosition = pos;
            }
            RectTransform.gameObject.SetActiveSilent(true);
            // As last sibling it draws above the other children of its parent.
            RectTransform.transform.SetAsLastSibling();
        }
        public void Hide()
        {
            RectTransform.gameObject.SetActiveSilent(false);
        }
    }
}
