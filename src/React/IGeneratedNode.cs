using System;
using System.Reflection;

namespace React
{
    /// <summary>
    /// Special functions for code-generated nodes.
    /// </summary>
    public interface IGeneratedNode
    {
        /// <summary>
        /// Exposes, through reflection, the target a generated node calls, so tools can inspect it.
        /// </summary>
        Type GetReflectedType();
        object GetReflectedObject();
        MethodInfo GetReflectedMethod();
    }
}
