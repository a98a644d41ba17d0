/*
 * Turns the hero's last received attack into a counter attack on the current react target, scaled
 * by a balanced percentage and passed to AttackTarget with a damage factor of 0.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging
{
	/// <summary>
	/// Applies damage again if target just hit the hero.
	/// </summary>
	[ReactExpose("Damaging/", false, "")]
	public class DamageReflect : BaseSkillDamageComponent, IBalancingUser, IBalancingUser<DamageReflectBalancing>
	{
		#region Properties
        
		public DamageReflectBalancing Balancing { get; set; }

		#endregion

		#region Methods

		public IEnumerator<NodeResult> ReflectDamageOfLastAttack(AttackTypes attackType, DamageTypes damageType)
		{
			// Read as soon as the method is called, because the method itself is not an iterator;
			// only AttackTarget's steps run later.
			var lastReceivedAttack = Hero.LastReceivedAttack;

			ITarget target = null;
			float reflectedDamage = 0;

			if (lastReceivedAttack != null) 
			{
				target = reactData.Target;
				// The sign of the amount is dropped, e.g. an attack of -200 with a percentage of
				// 0.25 reflects 50.
				reflectedDamage = Mathf.Abs(lastReceivedAttack.Amount) * Balancing.DamageReflectionPercentage;
			}

			// With no last attack the target stays null, so the coroutine yields Failure.
			return AttackTarget (target, attackType, damageType, reflectedDamage, 0);
		}

		#endregion
	}
}
