/*
 * Exposes AttackSpeedReactModifier.SetTimedAttributeModifier as a serializable React function node
 * that forwards its single AttributeModifiers field, type.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackSpeedReactModifier/Function/SetTimedAttributeModifier")]
public class Function_AttackSpeedReactModifier_SetTimedAttributeModifier : Function<AttackSpeedReactModifier> {
    // VARs
    [ReactVar(false)]
    public AttributeModifiers	type;
	
    public override string ReflectedMethodName {
        get { return "SetTimedAttributeModifier"; }
    }

    /// <summary>
    /// Nothing besides type is stored, so this node supplies no duration. The call shape matches
    /// the AttackDamageReactModifier node of the same name.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.SetTimedAttributeModifier(type);
    }

    /// <summary>
    /// The result is the base text plus one space and the bracketed tag.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackSpeedReactModifier.SetTimedAttributeModifier]"));
        return sb.ToString();
    }
}
}
