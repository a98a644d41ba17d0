// Stand-in for the Unity engine: Plane, an infinite plane given by a unit normal and a distance from the origin.
namespace UnityEngine
{
    /// <summary>The points p with Dot(normal, p) + distance == 0.</summary>
    public struct Plane
    {
        private Vector3 m_normal;
        private float m_distance;

        /// <summary>The plane through inPoint facing inNormal (normalised).</summary>
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            m_normal = inNormal.normalized;
            m_distance = -Vector3.Dot(m_normal, inPoint);
        }

        public Vector3 normal { get { return m_normal; } set { m_normal = value; } }
        public float distance { get { return m_distance; } set { m_distance = value; } }

        /// <summary>
        /// Where the ray meets the plane: enter is the distance along the ray. Returns false (enter 0) when the
        /// ray runs parallel to the plane, and false with a negative enter when the plane is behind the ray.
        /// </summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, m_normal);
            float toPlane = -Vector3.Dot(ray.origin, m_normal) - m_distance;
            if (System.Math.Abs(along) < 1e-6f)
            {
                enter = 0f;
                return false;
            }
            enter = toPlane / along;
            return enter > 0f;
        }

        public override string ToString()
        {
            return "(normal:" + m_normal + ", distance:" + m_distance.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ")";
        }
    }
}
