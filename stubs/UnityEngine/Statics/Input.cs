// Stand-in for the Unity engine: Input. This host has no keyboard, mouse or touch screen (taps arrive through
// the event system), so nothing is ever pressed and no axis moves.
namespace UnityEngine
{
    public class Input
    {
        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static bool GetKey(KeyCode key)
        {
            return false;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return false;
        }

        public static float GetAxis(string axisName)
        {
            return 0f;
        }

        public static bool GetMouseButton(int button)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }
    }
}
