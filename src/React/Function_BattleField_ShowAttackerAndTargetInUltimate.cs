/*
 * Exposes the parameterless BattleField.ShowAttackerAndTargetInUltimate as a serializable React
 * function node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skill/BattleField/Function/ShowAttackerAndTargetInUltimate")]
public class Function_BattleField_ShowAttackerAndTargetInUltimate : Function<BattleField> {
    public override string ReflectedMethodName {
        get { return "ShowAttackerAndTargetInUltimate"; }
    }

    /// <summary>
    /// The node carries no fields, so the attacker and target are not chosen here, and the call
    /// receives nothing from the node.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.ShowAttackerAndTargetInUltimate();
    }

    /// <summary>
    /// The tag names the type and method.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[BattleField.ShowAttackerAndTargetInUltimate]"));
        return sb.ToString();
    }
}
}
