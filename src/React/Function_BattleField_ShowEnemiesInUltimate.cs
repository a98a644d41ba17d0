/*
 * Exposes the parameterless BattleField.ShowEnemiesInUltimate as a serializable React function
 * node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skill/BattleField/Function/ShowEnemiesInUltimate")]
public class Function_BattleField_ShowEnemiesInUltimate : Function<BattleField> {
    public override string ReflectedMethodName {
        get { return "ShowEnemiesInUltimate"; }
    }

    /// <summary>
    /// No fields are forwarded, so every execution makes an identical call on the BattleField in
    /// ReflectedObject.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.ShowEnemiesInUltimate();
    }

    /// <summary>
    /// The tag mirrors ReflectedMethodName with the type prefix.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[BattleField.ShowEnemiesInUltimate]"));
        return sb.ToString();
    }
}
}
