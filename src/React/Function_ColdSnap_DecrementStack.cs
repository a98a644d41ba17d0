/*
 * Exposes the parameterless ColdSnap.DecrementStack as a serializable React function node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skills/Stacks/ColdSnap/Function/DecrementStack")]
public class Function_ColdSnap_DecrementStack : Function<ColdSnap> {
    public override string ReflectedMethodName {
        get { return "DecrementStack"; }
    }

    /// <summary>
    /// No count is passed, so the node cannot choose how far to decrement, and each execution makes
    /// the same call.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.DecrementStack();
    }

    /// <summary>
    /// The tag names the type and method.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[ColdSnap.DecrementStack]"));
        return sb.ToString();
    }
}
}
