// Stand-in for the Unity engine: SkinnedMeshRenderer, the renderer of an animated character mesh. It draws
// nothing.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
