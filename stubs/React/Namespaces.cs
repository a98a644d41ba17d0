// Stand-in for the React behaviour-tree package: namespaces the generated nodes import but use nothing from
// (Bitscopic.Unity.Actions, Bitscopic.Unity.Actions.React.Variables). A namespace exists in C# only once it
// holds a type, so each holds an empty internal marker.
namespace Bitscopic.Unity.Actions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Bitscopic.Unity.Actions.React.Variables
{
    internal static class NamespaceMarker
    {
    }
}
