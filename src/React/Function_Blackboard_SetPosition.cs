/*
 * Exposes Blackboard.SetPosition as a serializable React function node that forwards v_name and a
 * Vector3 value on execution.
 */
using System;
using System.Text;
using React;
using UnityEngine;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Memory/Blackboard/Function/SetPosition")]
public class Function_Blackboard_SetPosition : Function<Blackboard> {
    // VARs
    [ReactVar(false)]
    public string	v_name;
    /// <summary>
    /// This UnityEngine Vector3 is passed whole as the second argument, and an unset field is (0,
    /// 0, 0).
    /// </summary>
    [ReactVar(false)]
    public Vector3	value;
	
    public override string ReflectedMethodName {
        get { return "SetPosition"; }
    }

    protected override void ExecuteFunction() {
        ReflectedObject.SetPosition(v_name,value);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[Blackboard.SetPosition]"));
        return sb.ToString();
    }
}
}
