// Stand-in for the React behaviour-tree package: VarLookUpAttribute, what a parameter names.
using System;

namespace React
{
    /// <summary>
    /// Marks a string parameter as the name of a sound bank, a sound or a variable, for the tree editor's
    /// choice of values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field)]
    public class VarLookUpAttribute : Attribute
    {
        public VarLookUpAttribute(VarLookupType lookupType)
        {
            LookupType = lookupType;
        }

        public VarLookupType LookupType { get; private set; }
    }
}
