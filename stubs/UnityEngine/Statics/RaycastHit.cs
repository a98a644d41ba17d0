// Stand-in for the Unity engine: RaycastHit, what Physics reports about a ray's hit; empty when nothing was hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        private readonly Collider m_Collider;
        private readonly Vector3 m_Point;
        private readonly float m_Distance;

        internal RaycastHit(Collider collider, Vector3 point, float distance)
        {
            m_Collider = collider;
            m_Point = point;
            m_Distance = distance;
        }

        public Collider collider
        {
            get { return m_Collider; }
        }

        public Vector3 point
        {
            get { return m_Point; }
        }

        public float distance
        {
            get { return m_Distance; }
        }
    }
}
