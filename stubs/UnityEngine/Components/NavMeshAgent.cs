// Stand-in for the Unity engine: NavMeshAgent (UnityEngine.NavMeshAgent before the engine moved it to
// UnityEngine.AI). No navigation mesh exists: the player loop walks each active agent in a straight line
// toward its destination at its speed until it is within its stopping distance. It keeps its size, speed
// and destination, Warp places it, and the distance left is the straight line to the destination.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class NavMeshAgent : Behaviour
    {
        private static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();

        [SerializeField] private float m_Radius = 0.5f;
        [SerializeField] private float m_Height = 2f;
        [SerializeField] private float m_Speed = 3.5f;
        [SerializeField] private float m_StoppingDistance;

        private Vector3 m_Destination;
        private bool m_HasPath;
        private bool m_Stopped;
        private Vector3 m_Velocity;

        public NavMeshAgent()
        {
            s_Agents.Add(this);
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

        public float speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public float stoppingDistance
        {
            get { return m_StoppingDistance; }
            set { m_StoppingDistance = value; }
        }

        public bool hasPath
        {
            get { return m_HasPath; }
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

        // The agent's move of the last frame, per second.
        public Vector3 velocity
        {
            get { return m_Velocity; }
        }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasPath = true;
            return true;
        }

        // Drops the path; the agent stays where it is.
        public void ResetPath()
        {
            m_HasPath = false;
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

        // The engine's navigation step of a frame: walks every active agent with a path and not stopped.
        internal static void UpdateAll(float deltaTime)
        {
            s_Agents.RemoveAll(IsNull);
            foreach (NavMeshAgent agent in s_Agents.ToArray())
            {
                agent.m_Velocity = Vector3.zero;
                if (!IsNull(agent) && agent.isActiveAndEnabled && agent.m_HasPath && !agent.m_Stopped && deltaTime > 0f)
                {
                    agent.Walk(deltaTime);
                }
            }
        }

        private void Walk(float deltaTime)
        {
            Vector3 position = transform.position;
            Vector3 toDestination = m_Destination - position;
            float distance = toDestination.magnitude;
            if (distance <= m_StoppingDistance)
            {
                return;
            }
            float step = Mathf.Min(m_Speed * deltaTime, distance - m_StoppingDistance);
            transform.position = position + toDestination / distance * step;
            m_Velocity = toDestination / distance * (step / deltaTime);
        }
    }
}
