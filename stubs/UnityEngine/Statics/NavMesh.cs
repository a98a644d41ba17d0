// Stand-in for the Unity engine: NavMesh (UnityEngine.NavMesh before the engine moved it to UnityEngine.AI).
// No navigation mesh exists: every point is walkable and every path is the straight line.
namespace UnityEngine
{
    public static class NavMesh
    {
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.m_Corners = new[] { sourcePosition, targetPosition };
            return true;
        }
    }
}
