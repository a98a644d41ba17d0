/*
 * Exposes the parameterless BattleField.ShowAttackerInUltimate as a serializable React function
 * node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skill/BattleField/Function/ShowAttackerInUltimate")]
public class Function_BattleField_ShowAttackerInUltimate : Function<BattleField> {
    public override string ReflectedMethodName {
        get { return "ShowAttackerInUltimate"; }
    }

    /// <summary>
    /// Nothing is passed, so the node cannot pick which attacker appears, and each execution makes
    /// the same call on the bound BattleField.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.ShowAttackerInUltimate();
    }

    /// <summary>
    /// The result is the base text, a space, then the fixed tag.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[BattleField.ShowAttackerInUltimate]"));
        return sb.ToString();
    }
}
}
