// Stand-in for the Unity engine: RectTransformUtility's screen conversion. Without a camera (an overlay
// canvas) world and screen positions are the same; with one, the camera projects the point.
namespace UnityEngine
{
    public sealed class RectTransformUtility
    {
        private RectTransformUtility()
        {
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null)
            {
                return new Vector2(worldPoint.x, worldPoint.y);
            }
            Vector3 screen = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(screen.x, screen.y);
        }
    }
}
