using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using React;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging
{
	/// <summary>
	/// Hits the enemy with a magic attack.
	/// Following inputs can be balanced:
	/// - Magic Damage
	/// - Ability Power
	/// - Attack Type
	/// - Damage Types
	/// </summary>
	[ReactExpose("Damaging/", false, "")]
	public class MagicAttack : BaseSkillDamageComponent, IBalancingUser, IBalancingUser<MagicAttackBalancing>
	{
		#region Properties

		public MagicAttackBalancing Balancing { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Both arguments multiply the balancing values. Example: MagicDamage 100 with magicDamage
		/// 1.5 gives 150 base damage.
		/// </summary>
		public IEnumerator<NodeResult> Attack (AttackTypes attackType, [PercentualVar("magicDamage")]float magicDamage, [PercentualVar("apFactor")]float apFactor)
		{
			return AttackTarget(reactData.Target, attackType, DamageTypes.Magic, Balancing.MagicDamage * magicDamage, Balancing.AbilityPowerFactor * apFactor);
		}

		#endregion
	}
}
