/*
 * Exposes AttackSpeedReactModifier.ResetMultiplicativeModifier as a serializable React function
 * node that forwards its single AttributeModifiers field, type.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackSpeedReactModifier/Function/ResetMultiplicativeModifier")]
public class Function_AttackSpeedReactModifier_ResetMultiplicativeModifier : Function<AttackSpeedReactModifier> {
    // VARs
    [ReactVar(false)]
    public AttributeModifiers	type;
	
    /// <summary>
    /// Kept equal to the method called in ExecuteFunction. The ReactNode path and the ToString tag
    /// spell the same name and need the same edit on a rename.
    /// </summary>
    public override string ReflectedMethodName {
        get { return "ResetMultiplicativeModifier"; }
    }

    protected override void ExecuteFunction() {
        ReflectedObject.ResetMultiplicativeModifier(type);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackSpeedReactModifier.ResetMultiplicativeModifier]"));
        return sb.ToString();
    }
}
}
