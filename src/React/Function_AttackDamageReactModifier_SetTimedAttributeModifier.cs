/*
 * Makes AttackDamageReactModifier.SetTimedAttributeModifier callable as a serializable React
 * function node whose one AttributeModifiers field, type, is forwarded on execution.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackDamageReactModifier/Function/SetTimedAttributeModifier")]
public class Function_AttackDamageReactModifier_SetTimedAttributeModifier : Function<AttackDamageReactModifier> {
    // VARs
    [ReactVar(false)]
    public AttributeModifiers	type;
	
    public override string ReflectedMethodName {
        get { return "SetTimedAttributeModifier"; }
    }

    /// <summary>
    /// The node stores nothing but type, so no duration or other timing value is supplied from
    /// here.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.SetTimedAttributeModifier(type);
    }

    /// <summary>
    /// The result is the base text, a space, then the fixed bracketed tag.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackDamageReactModifier.SetTimedAttributeModifier]"));
        return sb.ToString();
    }
}
}
