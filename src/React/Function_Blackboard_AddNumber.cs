/*
 * Exposes Blackboard.AddNumber as a serializable React function node that forwards its v_name and
 * value fields on execution.
 */
using System;
using System.Text;
using React;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Memory/Blackboard/Function/AddNumber")]
public class Function_Blackboard_AddNumber : Function<Blackboard> {
    // VARs
    [ReactVar(false)]
    public string	v_name;
    [ReactVar(false)]
    public float	value;
	
    public override string ReflectedMethodName {
        get { return "AddNumber"; }
    }

    /// <summary>
    /// v_name goes first and value second. The string and float types differ, so a swapped order
    /// would not compile.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.AddNumber(v_name,value);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[Blackboard.AddNumber]"));
        return sb.ToString();
    }
}
}
