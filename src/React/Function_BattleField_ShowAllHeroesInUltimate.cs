/*
 * Exposes the parameterless BattleField.ShowAllHeroesInUltimate as a serializable React function
 * node, alongside the attacker, target and enemies variants on the same type.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skill/BattleField/Function/ShowAllHeroesInUltimate")]
public class Function_BattleField_ShowAllHeroesInUltimate : Function<BattleField> {
    public override string ReflectedMethodName {
        get { return "ShowAllHeroesInUltimate"; }
    }

    /// <summary>
    /// There are no arguments, so which heroes are shown is not set by node data.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.ShowAllHeroesInUltimate();
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[BattleField.ShowAllHeroesInUltimate]"));
        return sb.ToString();
    }
}
}
