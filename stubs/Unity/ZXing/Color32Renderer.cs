// Stand-in for ZXing.Net's Unity Color32Renderer (only the Unity build of ZXing.Net has it): BitMatrix to Color32[] black on white.
using UnityEngine;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Unity
{
    public class Color32Renderer : IBarcodeRenderer<Color32[]>
    {
        public Color32 Foreground = new Color32(0, 0, 0, 255);

        public Color32 Background = new Color32(255, 255, 255, 255);

        public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content)
        {
            return this.Render(matrix, format, content, null);
        }

        /// Row-major, row 0 being the matrix's bottom row: Texture2D.SetPixels32 fills from the texture's bottom.
        public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            int width = matrix.Width;
            int height = matrix.Height;
            Color32[] result = new Color32[width * height];
            for (int y = 0; y < height; y++)
            {
                int row = height - 1 - y;
                for (int x = 0; x < width; x++)
                {
                    result[y * width + x] = matrix[x, row] ? this.Foreground : this.Background;
                }
            }
            return result;
        }
    }
}
