/*
 * Exposes AttackDamageReactModifier.ResetAdditiveModifier as a serializable React function node
 * carrying one AttributeModifiers value, type, which is forwarded on execution.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackDamageReactModifier/Function/ResetAdditiveModifier")]
public class Function_AttackDamageReactModifier_ResetAdditiveModifier : Function<AttackDamageReactModifier> {
    // VARs
    [ReactVar(false)]
    public AttributeModifiers	type;
	
    /// <summary>
    /// Returns the same name that ExecuteFunction calls, so renaming the target method means
    /// updating both places to keep them consistent.
    /// </summary>
    public override string ReflectedMethodName {
        get { return "ResetAdditiveModifier"; }
    }

    protected override void ExecuteFunction() {
        ReflectedObject.ResetAdditiveModifier(type);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackDamageReactModifier.ResetAdditiveModifier]"));
        return sb.ToString();
    }
}
}
