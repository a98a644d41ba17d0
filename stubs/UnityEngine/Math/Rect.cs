// Stand-in for the Unity engine: Rect, the engine's 2D axis-aligned rectangle value type.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// A rectangle given by its minimum corner (x, y) and its width and height. Setting one edge
    /// (xMin, xMax, yMin, yMax) moves only that edge; the opposite edge stays where it is.
    /// </summary>
    public struct Rect : IEquatable<Rect>
    {
        private float m_x;
        private float m_y;
        private float m_width;
        private float m_height;

        public Rect(float x, float y, float width, float height)
        {
            m_x = x;
            m_y = y;
            m_width = width;
            m_height = height;
        }

        public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y)
        {
        }

        public float x { get { return m_x; } set { m_x = value; } }
        public float y { get { return m_y; } set { m_y = value; } }
        public float width { get { return m_width; } set { m_width = value; } }
        public float height { get { return m_height; } set { m_height = value; } }

        public Vector2 position
        {
            get { return new Vector2(m_x, m_y); }
            set { m_x = value.x; m_y = value.y; }
        }

        public Vector2 size
        {
            get { return new Vector2(m_width, m_height); }
            set { m_width = value.x; m_height = value.y; }
        }

        public Vector2 center
        {
            get { return new Vector2(m_x + m_width * 0.5f, m_y + m_height * 0.5f); }
            set { m_x = value.x - m_width * 0.5f; m_y = value.y - m_height * 0.5f; }
        }

        public float xMin
        {
            get { return m_x; }
            set { float right = xMax; m_x = value; m_width = right - m_x; }
        }

        public float xMax
        {
            get { return m_x + m_width; }
            set { m_width = value - m_x; }
        }

        public float yMin
        {
            get { return m_y; }
            set { float top = yMax; m_y = value; m_height = top - m_y; }
        }

        public float yMax
        {
            get { return m_y + m_height; }
            set { m_height = value - m_y; }
        }

        /// <summary>True when the point is inside; the min edges count as inside, the max edges do not.</summary>
        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }

        /// <summary>True when the other rectangle lies entirely inside this one (edges may touch).</summary>
        public bool Contains(Rect other)
        {
            return other.xMin >= xMin && other.xMax <= xMax && other.yMin >= yMin && other.yMax <= yMax;
        }

        public static bool operator ==(Rect lhs, Rect rhs) { return lhs.Equals(rhs); }
        public static bool operator !=(Rect lhs, Rect rhs) { return !lhs.Equals(rhs); }

        public bool Equals(Rect other)
        {
            return m_x.Equals(other.m_x) && m_y.Equals(other.m_y) && m_width.Equals(other.m_width) && m_height.Equals(other.m_height);
        }

        public override bool Equals(object other) { return other is Rect && Equals((Rect)other); }
        public override int GetHashCode() { return HashCode.Combine(m_x, m_y, m_width, m_height); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", m_x, m_y, m_width, m_height);
        }
    }
}
