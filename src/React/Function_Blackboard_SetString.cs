/*
 * Exposes Blackboard.SetString as a serializable React function node that forwards two string
 * fields, v_name and value.
 */
using System;
using System.Text;
using React;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Memory/Blackboard/Function/SetString")]
public class Function_Blackboard_SetString : Function<Blackboard> {
    // VARs
    [ReactVar(false)]
    public string	v_name;
    [ReactVar(false)]
    public string	value;
	
    public override string ReflectedMethodName {
        get { return "SetString"; }
    }

    /// <summary>
    /// Both arguments are strings, so swapping v_name and value here would still compile but
    /// reverse their roles in the call.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.SetString(v_name,value);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[Blackboard.SetString]"));
        return sb.ToString();
    }
}
}
