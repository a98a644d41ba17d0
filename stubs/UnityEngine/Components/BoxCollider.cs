// Stand-in for the Unity engine: BoxCollider, a box given by its centre and size in its object's local space.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private Vector3 m_Size = Vector3.one;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        // The world-space axis-aligned box around the (possibly rotated and scaled) box's corners.
        public override Bounds bounds
        {
            get
            {
                Vector3 half = m_Size * 0.5f;
                Vector3 min = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
                Vector3 max = new Vector3(float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = m_Center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                    Vector3 world = transform.TransformPoint(corner);
                    min = new Vector3(Mathf.Min(min.x, world.x), Mathf.Min(min.y, world.y), Mathf.Min(min.z, world.z));
                    max = new Vector3(Mathf.Max(max.x, world.x), Mathf.Max(max.y, world.y), Mathf.Max(max.z, world.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }

        // Slab test in the box's local space: the ray is carried there unnormalised, so its parameter stays the
        // world distance along the ray.
        internal override bool Raycast(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Transform t = transform;
            Vector3 scale = t.lossyScale;
            if (scale.x == 0f || scale.y == 0f || scale.z == 0f)
            {
                return false;
            }
            Quaternion inverse = Quaternion.Inverse(t.rotation);
            Vector3 origin = inverse * (ray.origin - t.position);
            Vector3 direction = inverse * ray.direction;
            origin = new Vector3(origin.x / scale.x, origin.y / scale.y, origin.z / scale.z);
            direction = new Vector3(direction.x / scale.x, direction.y / scale.y, direction.z / scale.z);
            Vector3 min = m_Center - m_Size * 0.5f;
            Vector3 max = m_Center + m_Size * 0.5f;
            // Because near starts at 0, a ray whose origin lies inside the box hits at distance 0,
            // unlike Unity, whose raycasts do not report a collider that contains the ray's
            // origin.
            float near = 0f;
            float far = maxDistance;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                float d = axis == 0 ? direction.x : axis == 1 ? direction.y : direction.z;
                float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
                float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                if (Mathf.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (lo - o) / d;
                float t2 = (hi - o) / d;
                if (t1 > t2)
                {
                    float swap = t1;
                    t1 = t2;
                    t2 = swap;
                }
                near = Mathf.Max(near, t1);
                far = Mathf.Min(far, t2);
                if (near > far)
                {
                    return false;
                }
            }
            hit = new RaycastHit(this, ray.GetPoint(near), near);
            return true;
        }
    }
}
