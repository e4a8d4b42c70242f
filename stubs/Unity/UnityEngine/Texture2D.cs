// Stand-in for UnityEngine.Texture2D (the engine is not here): a real Color32 pixel buffer (rows bottom-up, as Unity), PNG in and out.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private int w;
        private int h;
        private Color32[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            // textureFormat and mipChain are ignored: pixels are always held as Color32, whereas
            // Unity allocates the requested format.
            this.Allocate(width, height);
        }

        public int width
        {
            get { return this.w; }
        }

        public int height
        {
            get { return this.h; }
        }

        private void Allocate(int width, int height)
        {
            this.w = Math.Max(width, 0);
            this.h = Math.Max(height, 0);
            this.pixels = new Color32[this.w * this.h];
        }

        #region Pixels
        public Color32[] GetPixels32()
        {
            return (Color32[])this.pixels.Clone();
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length != this.pixels.Length)
            {
                throw new ArgumentException("Texture2D.SetPixels32: size of data to be filled was larger than the size of the texture");
            }
            Array.Copy(colors, this.pixels, colors.Length);
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < this.w && y < this.h)
            {
                this.pixels[y * this.w + x] = color;
            }
        }

        /// <summary>
        /// Empty here; Unity uploads the pixels to the GPU, while in this stub SetPixel and
        /// SetPixels32 already take effect for GetPixels32 and EncodeToPNG.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>Reads from the screen, which here is blank white.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            ReadPixels(source, destX, destY, true);
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            // Only source's width and height count; its x and y are ignored because every pixel
            // written is white, and SetPixel drops any that fall outside the texture, where Unity
            // copies from the active render target.
            for (int j = 0; j < (int)source.height; j++)
            {
                for (int i = 0; i < (int)source.width; i++)
                {
                    this.SetPixel(destX + i, destY + j, Color.white);
                }
            }
        }

        internal override Object CloneAsset()
        {
            Texture2D copy = (Texture2D)base.CloneAsset();
            copy.pixels = (Color32[])this.pixels.Clone();
            return copy;
        }
        #endregion

        #region PNG
        private static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        private static uint[] crcTable;

        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                for (int y = this.h - 1; y >= 0; y--)
                {
                    z.WriteByte(0);
                    for (int x = 0; x < this.w; x++)
                    {
                        Color32 c = this.pixels[y * this.w + x];
                        z.WriteByte(c.r);
                        z.WriteByte(c.g);
                        z.WriteByte(c.b);
                        z.WriteByte(c.a);
                    }
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(PngSignature, 0, PngSignature.Length);
            byte[] header = new byte[13];
            WriteInt(header, 0, this.w);
            WriteInt(header, 4, this.h);
            // Always written as 8-bit RGBA (colour type 6) whatever format was requested, since
            // the constructor ignores it.
            header[8] = 8;
            header[9] = 6;
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        /// <summary>Decodes an 8-bit non-interlaced PNG (grey, RGB, palette, grey+alpha, RGBA). False for anything else.</summary>
        public bool LoadImage(byte[] data)
        {
            return this.LoadImage(data, false);
        }

        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            // Only PNG is decoded and markNonReadable is ignored; Unity's LoadImage also takes
            // JPG, but here a JPG returns false with the old size and pixels kept.
            try
            {
                return this.DecodePng(data);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool DecodePng(byte[] data)
        {
            if (data == null || data.Length < 8)
            {
                return false;
            }
            for (int i = 0; i < 8; i++)
            {
                if (data[i] != PngSignature[i])
                {
                    return false;
                }
            }
            int width = 0, height = 0, colorType = 0;
            byte[] palette = null;
            byte[] alpha = null;
            MemoryStream idat = new MemoryStream();
            int pos = 8;
            while (pos + 8 <= data.Length)
            {
                int length = ReadInt(data, pos);
                string type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                int body = pos + 8;
                switch (type)
                {
                    case "IHDR":
                        width = ReadInt(data, body);
                        height = ReadInt(data, body + 4);
                        colorType = data[body + 9];
                        if (data[body + 8] != 8 || data[body + 12] != 0)
                        {
                            return false;
                        }
                        break;
                    case "PLTE":
                        palette = new byte[length];
                        Array.Copy(data, body, palette, 0, length);
                        break;
                    case "tRNS":
                        alpha = new byte[length];
                        Array.Copy(data, body, alpha, 0, length);
                        break;
                    case "IDAT":
                        idat.Write(data, body, length);
                        break;
                }
                pos = body + length + 4;
                if (type == "IEND")
                {
                    break;
                }
            }
            int channels = colorType == 0 ? 1 : colorType == 2 ? 3 : colorType == 3 ? 1 : colorType == 4 ? 2 : colorType == 6 ? 4 : 0;
            if (channels == 0 || width <= 0 || height <= 0)
            {
                return false;
            }
            idat.Position = 0;
            MemoryStream inflated = new MemoryStream();
            using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress))
            {
                z.CopyTo(inflated);
            }
            byte[] raw = inflated.ToArray();
            int stride = width * channels;
            byte[] previous = new byte[stride];
            byte[] line = new byte[stride];
            Color32[] result = new Color32[width * height];
            for (int row = 0; row < height; row++)
            {
                int start = row * (stride + 1);
                int filter = raw[start];
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= channels ? line[i - channels] : 0;
                    int b = previous[i];
                    int c = i >= channels ? previous[i - channels] : 0;
                    int x = raw[start + 1 + i];
                    switch (filter)
                    {
                        case 1: x += a; break;
                        case 2: x += b; break;
                        case 3: x += (a + b) / 2; break;
                        case 4:
                            int p = a + b - c;
                            int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                            x += pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
                            break;
                    }
                    line[i] = (byte)x;
                }
                int y = height - 1 - row;
                for (int px = 0; px < width; px++)
                {
                    int o = px * channels;
                    Color32 color;
                    switch (colorType)
                    {
                        case 0: color = new Color32(line[o], line[o], line[o], 255); break;
                        case 2: color = new Color32(line[o], line[o + 1], line[o + 2], 255); break;
                        case 3:
                            int idx = line[o];
                            color = new Color32(palette[idx * 3], palette[idx * 3 + 1], palette[idx * 3 + 2], alpha != null && idx < alpha.Length ? alpha[idx] : (byte)255);
                            break;
                        case 4: color = new Color32(line[o], line[o], line[o], line[o + 1]); break;
                        default: color = new Color32(line[o], line[o + 1], line[o + 2], line[o + 3]); break;
                    }
                    result[y * width + px] = color;
                }
                byte[] swap = previous;
                previous = line;
                line = swap;
            }
            this.w = width;
            this.h = height;
            this.pixels = result;
            return true;
        }

        private static int ReadInt(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }

        private static void WriteInt(byte[] data, int offset, int value)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }

        private static void WriteChunk(Stream s, string type, byte[] body)
        {
            byte[] head = new byte[8];
            WriteInt(head, 0, body.Length);
            System.Text.Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(body, 0, body.Length);
            uint crc = Crc(Crc(0xFFFFFFFFu, head, 4, 4), body, 0, body.Length) ^ 0xFFFFFFFFu;
            byte[] tail = new byte[4];
            WriteInt(tail, 0, (int)crc);
            s.Write(tail, 0, 4);
        }

        private static uint Crc(uint crc, byte[] data, int offset, int count)
        {
            if (crcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                crcTable = table;
            }
            for (int i = offset; i < offset + count; i++)
            {
                crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc;
        }
        #endregion
    }
}
