/*
 * Exposes AttributeModifierStack.RefreshModifier as a serializable React function node that
 * forwards a ModifiableValueTypes field and an AttributeModifiers field on execution.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Skills/Stacks/AttributeModifierStack/Function/RefreshModifier")]
public class Function_AttributeModifierStack_RefreshModifier : Function<AttributeModifierStack> {
    // VARs
    [ReactVar(false)]
    public ModifiableValueTypes	modTypes;
    /// <summary>
    /// This is the second argument to RefreshModifier, after modTypes.
    /// </summary>
    [ReactVar(false)]
    public AttributeModifiers	attributeModifiers;
	
    public override string ReflectedMethodName {
        get { return "RefreshModifier"; }
    }

    /// <summary>
    /// Arguments go in declared order, modTypes then attributeModifiers, matching the target
    /// method's parameter order.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.RefreshModifier(modTypes,attributeModifiers);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AttributeModifierStack.RefreshModifier]"));
        return sb.ToString();
    }
}
}
