/*
 * Raises the hero's attack speed or attack damage as health drops, setting a temporary
 * multiplicative modifier that reflects health at the time of the call.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.GeneralUtilities;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Passive
{
	[ReactExpose("Skills/PassiveSkill/Enrage/", false, "")]
	public class Enrage: BaseReactBehaviour, IBalancingUser, IBalancingUser<BuffBalancing>
    {
		public BuffBalancing Balancing { get; set; }
       
        public void ModifyAttackSpeedPerHealth()
        {
            Hero.AttackSpeed.SetMultiplicativeModifier(AttributeModifiers.Temporary, GetModifier());
        }

        public void ModifyAttackDamagePerHealth()
        {
            Hero.AttackDamage.SetMultiplicativeModifier(AttributeModifiers.Temporary, GetModifier());
        }

        private float GetModifier()
        {
            float buffWeight = Balancing.BuffAmount;
            // The float cast keeps the ratio fractional. With Health 250 of 1000 and a BuffAmount
            // of 0.4, the modifier is 0.75 × 0.4 + 1 = 1.3; at full health it is 1.
            float healthPercentage = (float)Hero.Health / Hero.BaseHealth;
            return (1 - healthPercentage) * buffWeight + 1;
        }
	}
}
