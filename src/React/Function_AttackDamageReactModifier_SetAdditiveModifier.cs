/*
 * Makes AttackDamageReactModifier.SetAdditiveModifier callable from a React graph as a
 * serializable function node, passing its one AttributeModifiers field, type.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackDamageReactModifier/Function/SetAdditiveModifier")]
public class Function_AttackDamageReactModifier_SetAdditiveModifier : Function<AttackDamageReactModifier> {
    // VARs
    [ReactVar(false)]
    public AttributeModifiers	type;
	
    public override string ReflectedMethodName {
        get { return "SetAdditiveModifier"; }
    }

    /// <summary>
    /// The type field is the only input, and whatever value was serialized into it is what reaches
    /// SetAdditiveModifier on every execution.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.SetAdditiveModifier(type);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackDamageReactModifier.SetAdditiveModifier]"));
        return sb.ToString();
    }
}
}
