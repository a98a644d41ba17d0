/*
 * Exposes the parameterless ColdSnap.FillHeroStacksAndHeal as a serializable React function node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skills/Stacks/ColdSnap/Function/FillHeroStacksAndHeal")]
public class Function_ColdSnap_FillHeroStacksAndHeal : Function<ColdSnap> {
    public override string ReflectedMethodName {
        get { return "FillHeroStacksAndHeal"; }
    }

    /// <summary>
    /// No amount or target is passed, so everything this call does is decided inside ColdSnap.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.FillHeroStacksAndHeal();
    }

    /// <summary>
    /// For example, base text "N" gives "N [ColdSnap.FillHeroStacksAndHeal]".
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[ColdSnap.FillHeroStacksAndHeal]"));
        return sb.ToString();
    }
}
}
