// Stand-in for the Unity engine: RenderSettings, the scene's lighting settings. Nothing is lit; the values are
// kept.
namespace UnityEngine
{
    public sealed class RenderSettings
    {
        public static float ambientIntensity { get; set; } = 1f;
    }
}
