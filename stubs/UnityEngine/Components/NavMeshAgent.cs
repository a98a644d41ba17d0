// Stand-in for the Unity engine: NavMeshAgent (UnityEngine.NavMeshAgent before the engine moved it to
// UnityEngine.AI). No navigation mesh exists and nothing moves the agent: it keeps its size, speed and
// destination, Warp places it, and the distance left is the straight line to the destination.
namespace UnityEngine
{
    public sealed class NavMeshAgent : Behaviour
    {
        [SerializeField] private float m_Radius = 0.5f;
        [SerializeField] private float m_Height = 2f;
        [SerializeField] private float m_Speed = 3.5f;

        private Vector3 m_Destination;
        private bool m_HasPath;
        private bool m_Stopped;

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

        public float speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public Vector3 destination
        {
            get { return m_HasPath ? m_Destination : transform.position; }
            set { SetDestination(value); }
        }

        public bool isStopped
        {
            get { return m_Stopped; }
            set { m_Stopped = value; }
        }

        public float remainingDistance
        {
            get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; }
        }

        // The agent is never moved here, so it stands still.
        public Vector3 velocity
        {
            get { return Vector3.zero; }
        }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasPath = true;
            return true;
        }

        public void Stop()
        {
            m_Stopped = true;
        }

        public void Resume()
        {
            m_Stopped = false;
        }

        // Places the agent at the position at once and drops its path.
        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            m_HasPath = false;
            return true;
        }
    }
}
