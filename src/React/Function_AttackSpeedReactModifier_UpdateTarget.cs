/*
 * Exposes the parameterless AttackSpeedReactModifier.UpdateTarget as a serializable React function
 * node.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackSpeedReactModifier/Function/UpdateTarget")]
public class Function_AttackSpeedReactModifier_UpdateTarget : Function<AttackSpeedReactModifier> {
    public override string ReflectedMethodName {
        get { return "UpdateTarget"; }
    }

    /// <summary>
    /// With no fields, every execution issues the identical argument-free call on the bound
    /// AttackSpeedReactModifier.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.UpdateTarget();
    }

    /// <summary>
    /// The tag repeats the type and method names, matching ReflectedMethodName.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackSpeedReactModifier.UpdateTarget]"));
        return sb.ToString();
    }
}
}
