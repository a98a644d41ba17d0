/*
 * Exposes the parameterless BattleField.Cancel as a serializable React function node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skill/BattleField/Function/Cancel")]
public class Function_BattleField_Cancel : Function<BattleField> {
    public override string ReflectedMethodName {
        get { return "Cancel"; }
    }

    /// <summary>
    /// No fields are stored, so each execution makes the same call on the BattleField bound to
    /// ReflectedObject.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.Cancel();
    }

    /// <summary>
    /// The tag names the type and method.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[BattleField.Cancel]"));
        return sb.ToString();
    }
}
}
