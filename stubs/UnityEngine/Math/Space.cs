// Stand-in for the Unity engine: Space, whether a transform operation works in local or world coordinates.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
