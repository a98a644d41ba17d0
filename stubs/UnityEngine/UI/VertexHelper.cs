// Stand-in for the Unity engine: VertexHelper, the mesh a Graphic fills in OnPopulateMesh. Nothing is drawn
// here, so it holds no vertices and clearing it has nothing to remove.
namespace UnityEngine.UI
{
    public class VertexHelper
    {
        public void Clear()
        {
        }
    }
}
