// Stand-in for the Unity engine: Camera and CameraClearFlags. Nothing is rendered; the camera keeps its
// settings and does the engine's projection between the world, the viewport (0..1 from the bottom left) and
// the screen (pixels of Screen.width x Screen.height), from its transform's position and rotation (it looks
// along its forward axis), its vertical fieldOfView or orthographicSize and the screen's aspect.
namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public sealed class Camera : Behaviour
    {
        [SerializeField] private float m_FieldOfView = 60f;
        [SerializeField] private bool m_Orthographic;
        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private float m_NearClipPlane = 0.3f;
        [SerializeField] private float m_FarClipPlane = 1000f;
        [SerializeField] private int m_CullingMask = -1;
        [SerializeField] private CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
        [SerializeField] private Color m_BackgroundColor = new Color(49f / 255f, 77f / 255f, 121f / 255f, 5f / 255f);

        // The first enabled camera tagged "MainCamera" in the scene, else the first enabled camera.
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (!camera.enabled)
                    {
                        continue;
                    }
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                    if (first == null)
                    {
                        first = camera;
                    }
                }
                return first;
            }
        }

        public float fieldOfView
        {
            get { return m_FieldOfView; }
            set { m_FieldOfView = value; }
        }

        public bool orthographic
        {
            get { return m_Orthographic; }
            set { m_Orthographic = value; }
        }

        public float orthographicSize
        {
            get { return m_OrthographicSize; }
            set { m_OrthographicSize = value; }
        }

        public float nearClipPlane
        {
            get { return m_NearClipPlane; }
            set { m_NearClipPlane = value; }
        }

        public float farClipPlane
        {
            get { return m_FarClipPlane; }
            set { m_FarClipPlane = value; }
        }

        public int cullingMask
        {
            get { return m_CullingMask; }
            set { m_CullingMask = value; }
        }

        public CameraClearFlags clearFlags
        {
            get { return m_ClearFlags; }
            set { m_ClearFlags = value; }
        }

        public Color backgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; }
        }

        // x and y in the viewport, z the distance in front of the camera along its forward axis.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfExtents(local.z);
            return new Vector3(0.5f + local.x / half.x * 0.5f, 0.5f + local.y / half.y * 0.5f, local.z);
        }

        // x and y in pixels from the screen's bottom left, z the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
        }

        // The world point at viewport x and y, z units in front of the camera.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtents(position.z);
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * half.x, (position.y - 0.5f) * 2f * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        // The ray from the near clip plane through the viewport point: from the camera's eye when perspective,
        // along its forward axis when orthographic.
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
            Vector3 direction = m_Orthographic ? transform.forward : origin - transform.position;
            return new Ray(origin, direction);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, 0f));
        }

        // Half the width and height of the view at the given distance in front of the camera.
        private Vector2 HalfExtents(float depth)
        {
            float aspect = (float)Screen.width / Screen.height;
            float halfHeight = m_Orthographic ? m_OrthographicSize : Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * depth;
            return new Vector2(halfHeight * aspect, halfHeight);
        }
    }
}
