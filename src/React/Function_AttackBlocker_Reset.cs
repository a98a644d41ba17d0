/*
 * Exposes AttackBlocker.Reset as a parameterless, serializable React function node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Passive/AttackBlocker/Function/Reset")]
public class Function_AttackBlocker_Reset : Function<AttackBlocker> {
    public override string ReflectedMethodName {
        get { return "Reset"; }
    }

    /// <summary>
    /// Takes no fields, so each execution makes the same call on whatever AttackBlocker the base
    /// class binds to ReflectedObject.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.Reset();
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackBlocker.Reset]"));
        return sb.ToString();
    }
}
}
