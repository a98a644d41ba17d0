/*
 * Exposes Blackboard.MulNumber as a serializable React function node that passes its v_name and
 * value fields.
 */
using System;
using System.Text;
using React;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Memory/Blackboard/Function/MulNumber")]
public class Function_Blackboard_MulNumber : Function<Blackboard> {
    // VARs
    [ReactVar(false)]
    public string	v_name;
    /// <summary>
    /// This float is handed to MulNumber as its second argument, and a new node holds 0 here until
    /// a value is serialized in.
    /// </summary>
    [ReactVar(false)]
    public float	value;
	
    public override string ReflectedMethodName {
        get { return "MulNumber"; }
    }

    protected override void ExecuteFunction() {
        ReflectedObject.MulNumber(v_name,value);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[Blackboard.MulNumber]"));
        return sb.ToString();
    }
}
}
