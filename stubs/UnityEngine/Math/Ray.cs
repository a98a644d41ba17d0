// Stand-in for the Unity engine: Ray, a half-line from an origin along a unit direction.
namespace UnityEngine
{
    public struct Ray
    {
        private Vector3 m_origin;
        private Vector3 m_direction;

        /// <summary>The direction is stored normalised.</summary>
        public Ray(Vector3 origin, Vector3 direction)
        {
            m_origin = origin;
            m_direction = direction.normalized;
        }

        public Vector3 origin { get { return m_origin; } set { m_origin = value; } }
        public Vector3 direction { get { return m_direction; } set { m_direction = value.normalized; } }

        /// <summary>The point distance units along the ray.</summary>
        public Vector3 GetPoint(float distance)
        {
            return m_origin + m_direction * distance;
        }

        public override string ToString()
        {
            return "Origin: " + m_origin + ", Dir: " + m_direction;
        }
    }
}
