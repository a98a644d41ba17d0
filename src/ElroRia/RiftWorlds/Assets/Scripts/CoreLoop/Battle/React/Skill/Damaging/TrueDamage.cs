using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using React;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging
{
	/// <summary>
	/// Hits the enemy with a true damage attack.
	/// Following inputs can be balanced:
	/// - Attack Damage
	/// - Attack Damage Factor
	/// - Attack Type
	/// - Damage Types
	/// </summary>
	[ReactExpose("Damaging/", false, "")]
	public class TrueDamage : BaseSkillDamageComponent, IBalancingUser, IBalancingUser<NormalAttackBalancing>
	{
		#region Properties

		public NormalAttackBalancing Balancing { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Uses NormalAttackBalancing values but deals TrueDamage. Example: AttackDamage 80 with
		/// attackDamage 2 gives 160.
		/// </summary>
		public IEnumerator<NodeResult> Attack (AttackTypes attackType, [PercentualVar("trueAttackDamage")]float attackDamage, [PercentualVar("trueAdFactor")]float adFactor)
		{
			return AttackTarget(reactData.Target, attackType, DamageTypes.TrueDamage, Balancing.AttackDamage * attackDamage, Balancing.AttackDamageFactor * adFactor);
		}

		#endregion
	}
}
