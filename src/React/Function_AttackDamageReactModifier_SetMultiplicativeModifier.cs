/*
 * Makes AttackDamageReactModifier.SetMultiplicativeModifier callable as a serializable React
 * function node, with its single AttributeModifiers field, type, as the argument.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackDamageReactModifier/Function/SetMultiplicativeModifier")]
public class Function_AttackDamageReactModifier_SetMultiplicativeModifier : Function<AttackDamageReactModifier> {
    // VARs
    [ReactVar(false)]
    public AttributeModifiers	type;
	
    /// <summary>
    /// Must keep matching the method invoked in ExecuteFunction. The attribute path and the
    /// ToString tag repeat the same name, so a rename should change them too.
    /// </summary>
    public override string ReflectedMethodName {
        get { return "SetMultiplicativeModifier"; }
    }

    protected override void ExecuteFunction() {
        ReflectedObject.SetMultiplicativeModifier(type);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackDamageReactModifier.SetMultiplicativeModifier]"));
        return sb.ToString();
    }
}
}
