/*
 * Sets an additive modifier on a chosen hero attribute, equal to the buff amount times the current
 * count of the Stack component on the same GameObject.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks;
using ElroRia.RiftWorlds.GeneralUtilities;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks
{
	[ReactExpose("Skills/Stacks/", false, "")]
	public class AttributeModifierStack: BaseReactBehaviour, IBalancingUser, IBalancingUser<BuffBalancing>
    {
		public BuffBalancing Balancing { get; set; }
       
        public void RefreshModifier(ModifiableValueTypes modTypes, AttributeModifiers attributeModifiers)
        {
            // Both the attribute and the modifier key come from the caller.
            Hero.GetBattleAttribute(modTypes).SetAdditiveModifier(attributeModifiers, CalculateModifier());
        }

        private float CalculateModifier()
        {
            float buffAmount = 0;
            Stack stack = GetComponent<Stack>();
            // Without a Stack component the modifier is 0. With a BuffAmount of 0.05 and 4 stacks
            // it is 0.2.
            if (stack != null)
            {
                buffAmount = Balancing.BuffAmount * stack.CurrentStacks;
            }
            return buffAmount;
		}
    }
}
