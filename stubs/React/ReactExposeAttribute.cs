// Stand-in for the React behaviour-tree package: ReactExposeAttribute, the mark of a component trees call.
using System;

namespace React
{
    /// <summary>
    /// Marks a component whose methods trees call. Reactor.RequireComponent reads it: a singleton lives on one
    /// shared object, and a new component with a ReactAssetPath gets a Reactor running that asset.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ReactExposeAttribute : Attribute
    {
        /// <summary>
        /// One component of the type for the whole game, on an object named after the type.
        /// </summary>
        public bool singleton;

        public ReactExposeAttribute()
            : this(null)
        {
        }

        /// <param name="path">The component's place in the tree editor's menu.</param>
        public ReactExposeAttribute(string path)
        {
            Path = path;
        }

        /// <param name="path">The component's place in the tree editor's menu.</param>
        /// <param name="flag">A flag the game passes as false everywhere; nothing reads it.</param>
        /// <param name="reactAssetPath">The Resources path of a ReactAsset to run beside a new component, or "".</param>
        public ReactExposeAttribute(string path, bool flag, string reactAssetPath)
            : this(path)
        {
            ReactAssetPath = reactAssetPath;
        }

        public string Path { get; private set; }

        public string ReactAssetPath { get; private set; }
    }
}
