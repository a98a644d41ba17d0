/*
 * Exposes the parameterless BattleField.ShowTargetInUltimate as a serializable React function
 * node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skill/BattleField/Function/ShowTargetInUltimate")]
public class Function_BattleField_ShowTargetInUltimate : Function<BattleField> {
    public override string ReflectedMethodName {
        get { return "ShowTargetInUltimate"; }
    }

    /// <summary>
    /// Node data plays no part here, because the call takes no arguments and is the same on each
    /// execution.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.ShowTargetInUltimate();
    }

    /// <summary>
    /// For example, base text "N" gives "N [BattleField.ShowTargetInUltimate]".
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[BattleField.ShowTargetInUltimate]"));
        return sb.ToString();
    }
}
}
