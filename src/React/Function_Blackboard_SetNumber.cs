/*
 * Exposes Blackboard.SetNumber as a serializable React function node that forwards v_name and a
 * float value each time it executes.
 */
using System;
using System.Text;
using React;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Memory/Blackboard/Function/SetNumber")]
public class Function_Blackboard_SetNumber : Function<Blackboard> {
    // VARs
    [ReactVar(false)]
    public string	v_name;
    [ReactVar(false)]
    public float	value;
	
    public override string ReflectedMethodName {
        get { return "SetNumber"; }
    }

    /// <summary>
    /// The field layout matches the AddNumber and MulNumber nodes, and only the called method and
    /// its name strings differ.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.SetNumber(v_name,value);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[Blackboard.SetNumber]"));
        return sb.ToString();
    }
}
}
