// Stand-in for the Unity engine: NavMeshPath, the corners of a path NavMesh.CalculatePath found.
namespace UnityEngine
{
    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];

        // A fresh array on each call, as the engine gives.
        public Vector3[] corners
        {
            get { return (Vector3[])m_Corners.Clone(); }
        }
    }
}
