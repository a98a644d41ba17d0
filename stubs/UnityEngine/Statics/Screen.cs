// Stand-in for the Unity engine: Screen. This host has no display; the screen is 1920 x 1080 pixels unless
// the host sets another size with SetResolution.
namespace UnityEngine
{
    public sealed class Screen
    {
        private static int s_Width = 1920;
        private static int s_Height = 1080;

        public static int width
        {
            get { return s_Width; }
        }

        public static int height
        {
            get { return s_Height; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width > 0 ? width : 1;
            s_Height = height > 0 ? height : 1;
        }
    }
}
