// Stand-in for the Unity engine: Bounds, the engine's 3D axis-aligned bounding box value type.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>An axis-aligned box given by its center and its extents (half its size).</summary>
    public struct Bounds : IEquatable<Bounds>
    {
        private Vector3 m_center;
        private Vector3 m_extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_center = center;
            m_extents = size * 0.5f;
        }

        public Vector3 center { get { return m_center; } set { m_center = value; } }
        public Vector3 extents { get { return m_extents; } set { m_extents = value; } }
        public Vector3 size { get { return m_extents * 2f; } set { m_extents = value * 0.5f; } }
        public Vector3 min { get { return m_center - m_extents; } }
        public Vector3 max { get { return m_center + m_extents; } }

        public static bool operator ==(Bounds lhs, Bounds rhs) { return lhs.m_center == rhs.m_center && lhs.m_extents == rhs.m_extents; }
        public static bool operator !=(Bounds lhs, Bounds rhs) { return !(lhs == rhs); }

        public bool Equals(Bounds other) { return m_center.Equals(other.m_center) && m_extents.Equals(other.m_extents); }
        public override bool Equals(object other) { return other is Bounds && Equals((Bounds)other); }
        public override int GetHashCode() { return HashCode.Combine(m_center, m_extents); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Center: {0}, Extents: {1}", m_center, m_extents);
        }
    }
}
