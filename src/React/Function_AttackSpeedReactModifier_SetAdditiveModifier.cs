/*
 * Exposes AttackSpeedReactModifier.SetAdditiveModifier as a serializable React function node whose
 * one input, the AttributeModifiers field type, is forwarded on execution.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackSpeedReactModifier/Function/SetAdditiveModifier")]
public class Function_AttackSpeedReactModifier_SetAdditiveModifier : Function<AttackSpeedReactModifier> {
    // VARs
    [ReactVar(false)]
    public AttributeModifiers	type;
	
    public override string ReflectedMethodName {
        get { return "SetAdditiveModifier"; }
    }

    protected override void ExecuteFunction() {
        ReflectedObject.SetAdditiveModifier(type);
    }

    /// <summary>
    /// For example, a base string "F" yields "F [AttackSpeedReactModifier.SetAdditiveModifier]".
    /// The format call has no placeholders, so the tag is literal.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackSpeedReactModifier.SetAdditiveModifier]"));
        return sb.ToString();
    }
}
}
