/*
 * Renders a string as a QR code sprite: Encode has ZXing draw the code as pixels sized to the
 * texture, and GenerateQRCode copies them into a 256x256 texture and crops it.
 */
using UnityEngine;
using ZXing;
using ZXing.QrCode;
public class QRCodeUtil
{

    public static Sprite GenerateQRCode(string url)
    {
        Texture2D encoded = new Texture2D (256, 256);
        Color32[] color32 = Encode (url, encoded.width, encoded.height);
        encoded.SetPixels32 (color32);
        encoded.Apply ();
        // Keeps the centre 236x236 region, trimming 10 pixels from each edge of the 256-pixel
        // texture.
        return Sprite.Create(encoded,new Rect(new Vector2(10,10),new Vector2(236,236)),new Vector2(0.5f,0.5f));
    }

    static Color32[] Encode (string url,int width, int height)
    {
        var writer = new BarcodeWriter
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new QrCodeEncodingOptions
            {
                Height = height,
                Width = width
            }
        };
        return writer.Write (url);
    }
}
