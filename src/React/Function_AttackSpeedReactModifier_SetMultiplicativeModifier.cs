/*
 * Exposes AttackSpeedReactModifier.SetMultiplicativeModifier as a serializable React function
 * node, passing its lone AttributeModifiers field, type, on each execution.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackSpeedReactModifier/Function/SetMultiplicativeModifier")]
public class Function_AttackSpeedReactModifier_SetMultiplicativeModifier : Function<AttackSpeedReactModifier> {
    // VARs
    [ReactVar(false)]
    public AttributeModifiers	type;
	
    public override string ReflectedMethodName {
        get { return "SetMultiplicativeModifier"; }
    }

    /// <summary>
    /// Only the serialized type value reaches the method. The node has no multiplier field of its
    /// own, so the only input this node controls is which type is chosen.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.SetMultiplicativeModifier(type);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackSpeedReactModifier.SetMultiplicativeModifier]"));
        return sb.ToString();
    }
}
}
