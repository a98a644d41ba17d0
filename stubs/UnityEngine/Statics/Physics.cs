// Stand-in for the Unity engine: Physics' ray casts. Nothing is simulated; a cast tests the enabled
// BoxColliders of the active objects in the scene (the only shape the game uses) whose layer the mask lets
// through, and reports the nearest. A scene without colliders is never hit.
namespace UnityEngine
{
    public class Physics
    {
        // Every layer but "Ignore Raycast".
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Cast(ray, float.PositiveInfinity, DefaultRaycastLayers, out hitInfo);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(ray, maxDistance, DefaultRaycastLayers, out hitInfo);
        }

        // Whether anything on the mask's layers lies on the segment from start to end.
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
        {
            RaycastHit hit;
            Vector3 segment = end - start;
            return segment.sqrMagnitude > 0f && Cast(new Ray(start, segment), segment.magnitude, layerMask, out hit);
        }

        private static bool Cast(Ray ray, float maxDistance, int layerMask, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                RaycastHit hit;
                if (collider.enabled && (layerMask & (1 << collider.gameObject.layer)) != 0
                    && collider.Raycast(ray, maxDistance, out hit) && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }
    }
}
