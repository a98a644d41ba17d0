// Stand-in for the Unity engine: ColorUtility, colours as HTML hex strings.
using System.Globalization;

namespace UnityEngine
{
    public class ColorUtility
    {
        // Eight upper-case hex digits, red, green, blue and alpha, each channel clamped to 0..1 and scaled to 0..255.
        public static string ToHtmlStringRGBA(Color color)
        {
            return Byte(color.r) + Byte(color.g) + Byte(color.b) + Byte(color.a);
        }

        private static string Byte(float channel)
        {
            return ((int)System.Math.Round(Mathf.Clamp01(channel) * 255f)).ToString("X2", CultureInfo.InvariantCulture);
        }
    }
}
