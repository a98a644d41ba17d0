// Stand-in for the React behaviour-tree package: ReactVarAttribute, the mark of a node's variable.
using System;

namespace React
{
    /// <summary>
    /// Marks a node's field as a variable the tree sets (in a ReactAsset, by the field's name).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ReactVarAttribute : Attribute
    {
        public ReactVarAttribute()
        {
        }

        public ReactVarAttribute(bool isInput)
        {
            IsInput = isInput;
        }

        public bool IsInput { get; private set; }
    }
}
