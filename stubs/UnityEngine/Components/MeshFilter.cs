// Stand-in for the Unity engine: MeshFilter, which holds the mesh a MeshRenderer draws. No meshes exist on
// this host, so it holds nothing.
namespace UnityEngine
{
    public sealed class MeshFilter : Component
    {
    }
}
