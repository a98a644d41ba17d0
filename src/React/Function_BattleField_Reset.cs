/*
 * Exposes the parameterless BattleField.Reset as a serializable React function node, separate from
 * the Cancel node on the same type.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skill/BattleField/Function/Reset")]
public class Function_BattleField_Reset : Function<BattleField> {
    public override string ReflectedMethodName {
        get { return "Reset"; }
    }

    /// <summary>
    /// The call takes no arguments, so the node's serialized data has no say in what it does.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.Reset();
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[BattleField.Reset]"));
        return sb.ToString();
    }
}
}
