/*
 * Exposes AttackSpeedReactModifier.ResetAdditiveModifier as a serializable React function node
 * with one AttributeModifiers field, type, passed through on execution. It parallels the
 * AttackDamageReactModifier node of the same name.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Hero/Attribute Modifiers/AttackSpeedReactModifier/Function/ResetAdditiveModifier")]
public class Function_AttackSpeedReactModifier_ResetAdditiveModifier : Function<AttackSpeedReactModifier> {
    // VARs
    [ReactVar(false)]
    public AttributeModifiers	type;
	
    public override string ReflectedMethodName {
        get { return "ResetAdditiveModifier"; }
    }

    /// <summary>
    /// ReflectedObject is typed by Function&lt;AttackSpeedReactModifier&gt;, which is what lets
    /// this call compile against that class.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.ResetAdditiveModifier(type);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttackSpeedReactModifier.ResetAdditiveModifier]"));
        return sb.ToString();
    }
}
}
