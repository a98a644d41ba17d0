/*
 * Exposes AttackerAnimator.PlayAttackAnimation as a serializable React function node whose single
 * bool field, withoutTransition, is passed on execution.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Animation/AttackerAnimator/Function/PlayAttackAnimation")]
public class Function_AttackerAnimator_PlayAttackAnimation : Function<AttackerAnimator> {
    // VARs
    [ReactVar(false)]
    public bool	withoutTransition;
	
    public override string ReflectedMethodName {
        get { return "PlayAttackAnimation"; }
    }

    /// <summary>
    /// withoutTransition is forwarded as is. A freshly created node holds false unless a value is
    /// serialized into it.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.PlayAttackAnimation(withoutTransition);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackerAnimator.PlayAttackAnimation]"));
        return sb.ToString();
    }
}
}
