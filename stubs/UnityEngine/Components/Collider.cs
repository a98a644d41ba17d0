// Stand-in for the Unity engine: Collider, the base of the physics shapes. Nothing is simulated; a collider
// keeps whether it is enabled, reports its world bounds and answers Physics' ray casts.
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        // The world-space box around the shape; a shape-less collider is a point at its object's position.
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        // Where the ray first meets the shape within maxDistance; a shape-less collider is never hit.
        internal virtual bool Raycast(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            return false;
        }
    }
}
