// Stand-in for the React behaviour-tree package: ReactNodeAttribute, the mark of a node class.
using System;

namespace React
{
    /// <summary>
    /// Marks a class as a node of the tree editor's menu; path is its place in the menu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ReactNodeAttribute : Attribute
    {
        public string path;

        /// <param name="auto">true for a node generated from a component's method.</param>
        /// <param name="icon">The name of the node's icon, null for the default one.</param>
        public ReactNodeAttribute(bool auto, string icon = null)
        {
            Auto = auto;
            Icon = icon;
        }

        public bool Auto { get; private set; }

        public string Icon { get; private set; }
    }
}
