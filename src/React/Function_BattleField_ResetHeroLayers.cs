/*
 * Exposes the parameterless BattleField.ResetHeroLayers as a serializable React function node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skill/BattleField/Function/ResetHeroLayers")]
public class Function_BattleField_ResetHeroLayers : Function<BattleField> {
    public override string ReflectedMethodName {
        get { return "ResetHeroLayers"; }
    }

    /// <summary>
    /// Takes no fields and passes nothing, so each execution issues the identical call on the bound
    /// BattleField.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.ResetHeroLayers();
    }

    /// <summary>
    /// The tag names the type and method.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[BattleField.ResetHeroLayers]"));
        return sb.ToString();
    }
}
}
