/*
 * Exposes AttackDamageReactModifier.ResetMultiplicativeModifier as a serializable React function
 * node that passes its single AttributeModifiers field, type, to that method.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackDamageReactModifier/Function/ResetMultiplicativeModifier")]
public class Function_AttackDamageReactModifier_ResetMultiplicativeModifier : Function<AttackDamageReactModifier> {
    // VARs
    [ReactVar(false)]
    public AttributeModifiers	type;
	
    public override string ReflectedMethodName {
        get { return "ResetMultiplicativeModifier"; }
    }

    protected override void ExecuteFunction() {
        ReflectedObject.ResetMultiplicativeModifier(type);
    }

    /// <summary>
    /// Appends a fixed bracketed tag to the base text with one space between. For example, "Fn"
    /// gives "Fn [AttackDamageReactModifier.ResetMultiplicativeModifier]". The string.Format call
    /// has no placeholders, so the tag is copied literally.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackDamageReactModifier.ResetMultiplicativeModifier]"));
        return sb.ToString();
    }
}
}
