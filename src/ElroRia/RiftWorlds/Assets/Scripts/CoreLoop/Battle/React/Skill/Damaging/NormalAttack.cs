using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using React;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging
{
	/// <summary>
	/// Hits the enemy with a normal attack.
	/// Following inputs can be balanced:
	/// - Attack Damage
	/// - Attack Damage Factor
	/// - Attack Type
	/// - Damage Types
	/// </summary>
	[ReactExpose("Damaging/", false, "")]
	public class NormalAttack : BaseSkillDamageComponent, IBalancingUser, IBalancingUser<NormalAttackBalancing>
	{
		#region Properties

		public NormalAttackBalancing Balancing { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Both arguments multiply the balancing values. Example: AttackDamage 80 with attackDamage
		/// 0.5 gives 40 base damage.
		/// </summary>
		public IEnumerator<NodeResult> Attack (AttackTypes attackType, [PercentualVar("attackDamage")]float attackDamage, [PercentualVar("adFactor")]float adFactor)
		{
			return AttackTarget(reactData.Target, attackType, DamageTypes.Normal, Balancing.AttackDamage * attackDamage, Balancing.AttackDamageFactor * adFactor);
		}

		#endregion
	}
}
