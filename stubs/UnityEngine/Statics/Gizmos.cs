// Stand-in for the Unity engine: Gizmos, the editor's debug drawing. Nothing is drawn; the colour is kept.
namespace UnityEngine
{
    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
