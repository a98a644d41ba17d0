// Stand-in for the React behaviour-tree package: ReactParameterAttribute, the base of parameter marks.
using System;

namespace React
{
    /// <summary>
    /// The base of the attributes that mark a node's field or a method's parameter for the tree editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    public class ReactParameterAttribute : Attribute
    {
    }
}
