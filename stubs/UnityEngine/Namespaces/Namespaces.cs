// Stand-in for the Unity engine: namespaces the game's files import but use nothing from
// (UnityEngine.Assertions, UnityEngine.Scripting). A namespace exists in C# only once it holds a type,
// so each holds an empty internal marker.
namespace UnityEngine.Assertions
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.Scripting
{
    internal static class NamespaceMarker
    {
    }
}
