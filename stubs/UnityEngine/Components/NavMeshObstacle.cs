// Stand-in for the Unity engine: NavMeshObstacle and NavMeshObstacleShape. No navigation mesh exists, so
// nothing is carved; the obstacle keeps its shape and size.
namespace UnityEngine
{
    /// <summary>
    /// Each property only reads or writes its field; turning carving on changes no agent's path,
    /// while Unity carves the navigation mesh.
    /// </summary>
    public enum NavMeshObstacleShape
    {
        Capsule = 0,
        Box = 1
    }

    public sealed class NavMeshObstacle : Behaviour
    {
        [SerializeField] private NavMeshObstacleShape m_Shape = NavMeshObstacleShape.Box;
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private float m_Radius = 0.5f;
        [SerializeField] private float m_Height = 1f;
        [SerializeField] private bool m_Carving;

        public NavMeshObstacleShape shape
        {
            get { return m_Shape; }
            set { m_Shape = value; }
        }

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        public float height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public bool carving
        {
            get { return m_Carving; }
            set { m_Carving = value; }
        }
    }
}
