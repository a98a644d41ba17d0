// Stand-in for EnhancedScroller (the game's modified copy): the EnhancedUI namespace that `using EnhancedUI;` names.
namespace EnhancedUI
{
    /// <summary>
    /// Nothing of this namespace is used by the game; this type only makes the namespace exist.
    /// </summary>
    internal static class EnhancedUINamespace
    {
    }
}
