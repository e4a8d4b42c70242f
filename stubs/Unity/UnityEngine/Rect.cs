// Stand-in for UnityEngine.Rect (the engine is not here).
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Rect : IEquatable<Rect>
    {
        [SerializeField] private float m_XMin;
        [SerializeField] private float m_YMin;
        [SerializeField] private float m_Width;
        [SerializeField] private float m_Height;

        public Rect(float x, float y, float width, float height)
        {
            this.m_XMin = x;
            this.m_YMin = y;
            this.m_Width = width;
            this.m_Height = height;
        }

        public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y)
        {
        }

        public float x { get { return this.m_XMin; } set { this.m_XMin = value; } }
        public float y { get { return this.m_YMin; } set { this.m_YMin = value; } }
        public float width { get { return this.m_Width; } set { this.m_Width = value; } }
        public float height { get { return this.m_Height; } set { this.m_Height = value; } }

        public Vector2 position
        {
            get { return new Vector2(this.m_XMin, this.m_YMin); }
            set { this.m_XMin = value.x; this.m_YMin = value.y; }
        }

        public Vector2 size
        {
            get { return new Vector2(this.m_Width, this.m_Height); }
            set { this.m_Width = value.x; this.m_Height = value.y; }
        }

        public Vector2 min { get { return new Vector2(this.xMin, this.yMin); } }

        /// <summary>
        /// For a negative width this returns x + width, e.g. x 10 and width -4 give 6, and it has
        /// no setter; Unity's xMin simply returns x (10) and can be set.
        /// </summary>
        public float xMin { get { return Math.Min(this.m_XMin, this.m_XMin + this.m_Width); } }
        public float yMin { get { return Math.Min(this.m_YMin, this.m_YMin + this.m_Height); } }

        public bool Equals(Rect other)
        {
            return this.m_XMin == other.m_XMin && this.m_YMin == other.m_YMin && this.m_Width == other.m_Width && this.m_Height == other.m_Height;
        }

        public override bool Equals(object other) { return other is Rect r && this.Equals(r); }
        public override int GetHashCode() { return this.m_XMin.GetHashCode() ^ (this.m_Width.GetHashCode() << 2) ^ (this.m_YMin.GetHashCode() >> 2) ^ (this.m_Height.GetHashCode() >> 1); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", this.x, this.y, this.width, this.height);
        }
    }
}
