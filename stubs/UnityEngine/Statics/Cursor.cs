// Stand-in for the Unity engine: Cursor and CursorLockMode. No mouse cursor exists on this host; it keeps
// what it is set to.
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None = 0,
        Locked = 1,
        Confined = 2
    }

    public class Cursor
    {
        public static CursorLockMode lockState { get; set; }

        public static bool visible { get; set; } = true;
    }
}
