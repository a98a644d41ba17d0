/*
 * Exposes the parameterless AttackDamageReactModifier.UpdateTarget as a serializable React
 * function node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackDamageReactModifier/Function/UpdateTarget")]
public class Function_AttackDamageReactModifier_UpdateTarget : Function<AttackDamageReactModifier> {
    public override string ReflectedMethodName {
        get { return "UpdateTarget"; }
    }

    /// <summary>
    /// There are no fields to forward, so each execution makes the same argument-free call on the
    /// AttackDamageReactModifier held in ReflectedObject.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.UpdateTarget();
    }

    /// <summary>
    /// The tag mirrors the type and method names.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackDamageReactModifier.UpdateTarget]"));
        return sb.ToString();
    }
}
}
