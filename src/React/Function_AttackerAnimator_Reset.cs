/*
 * Exposes the parameterless AttackerAnimator.Reset as a serializable React function node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Animation/AttackerAnimator/Function/Reset")]
public class Function_AttackerAnimator_Reset : Function<AttackerAnimator> {
    public override string ReflectedMethodName {
        get { return "Reset"; }
    }

    /// <summary>
    /// No fields are held, so every execution makes the same call on the AttackerAnimator in
    /// ReflectedObject.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.Reset();
    }

    /// <summary>
    /// The tag names the type and method.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackerAnimator.Reset]"));
        return sb.ToString();
    }
}
}
