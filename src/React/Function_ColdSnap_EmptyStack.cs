/*
 * Exposes the parameterless ColdSnap.EmptyStack as a serializable React function node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skills/Stacks/ColdSnap/Function/EmptyStack")]
public class Function_ColdSnap_EmptyStack : Function<ColdSnap> {
    public override string ReflectedMethodName {
        get { return "EmptyStack"; }
    }

    /// <summary>
    /// The node carries no fields, so each execution makes an identical call on the ColdSnap held
    /// in ReflectedObject.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.EmptyStack();
    }

    /// <summary>
    /// The result is the base text, a space, then the tag.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[ColdSnap.EmptyStack]"));
        return sb.ToString();
    }
}
}
