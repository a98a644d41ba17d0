/*
 * Exposes Blackboard.SetFlag as a serializable React function node that forwards v_name and the
 * bool value on execution.
 */
using System;
using System.Text;
using React;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Memory/Blackboard/Function/SetFlag")]
public class Function_Blackboard_SetFlag : Function<Blackboard> {
    // VARs
    [ReactVar(false)]
    public string	v_name;
    /// <summary>
    /// Passed unchanged. A bool field starts false on a new node, so an unset node passes false.
    /// </summary>
    [ReactVar(false)]
    public bool	value;
	
    public override string ReflectedMethodName {
        get { return "SetFlag"; }
    }

    protected override void ExecuteFunction() {
        ReflectedObject.SetFlag(v_name,value);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[Blackboard.SetFlag]"));
        return sb.ToString();
    }
}
}
