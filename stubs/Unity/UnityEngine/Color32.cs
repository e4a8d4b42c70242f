// Stand-in for UnityEngine.Color32 (the engine is not here): RGBA bytes, converts to and from Color.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Color32 : IEquatable<Color32>
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Only this Color-to-Color32 direction exists here, while Unity also converts a Color32
        /// back to a Color implicitly.
        /// </summary>
        public static implicit operator Color32(Color c)
        {
            return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
        }

        private static byte ToByte(float f)
        {
            return (byte)Math.Round(Mathf.Clamp01(f) * 255f);
        }

        public bool Equals(Color32 other) { return this.r == other.r && this.g == other.g && this.b == other.b && this.a == other.a; }
        public override bool Equals(object other) { return other is Color32 c && this.Equals(c); }
        public override int GetHashCode() { return (this.r << 24) | (this.g << 16) | (this.b << 8) | this.a; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", this.r, this.g, this.b, this.a);
        }
    }
}
