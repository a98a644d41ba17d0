/*
 * Configures each DamageOverTimeComponent the spawner base class creates with physical stats:
 * attack damage, attack damage factor, the inherited duration, the interval and the Normal damage
 * type. It mirrors DamageOverTime but reads NormalAttackBalancing.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging
{
	/// <summary>
	/// Spawns a damage over time component on the target.
	/// Duration and interval can be balanced.
	/// </summary>
	[ReactExpose("Damaging/", false, "")]
	public class PhysicalDamageOverTime : BattleComponentOverTimeSpawner<DamageOverTimeComponent>, IBalancingUser, IBalancingUser<IntervalBalancing>, IBalancingUser<NormalAttackBalancing>
	{
		#region Fields

		private IntervalBalancing intervalBalancing;
		private NormalAttackBalancing damageBalancing;

		#endregion

		#region Implemented Interfaces 

		/// <summary>
		/// Both balancing fields are filled only through these write-only setters and must be set
		/// before SetupComponent runs.
		/// </summary>
		IntervalBalancing IBalancingUser<IntervalBalancing>.Balancing { set { intervalBalancing = value; } }
		NormalAttackBalancing IBalancingUser<NormalAttackBalancing>.Balancing { set { damageBalancing = value; } }

		#endregion

		#region Methods

		protected override void SetupComponent (DamageOverTimeComponent newComponent)
		{
			base.SetupComponent (newComponent);
			// DurationBalancing comes from the base class; the values go in as balanced, without
			// the per-call percentages that the single attack components multiply in.
			newComponent.Init (damageBalancing.AttackDamage, damageBalancing.AttackDamageFactor, DurationBalancing.Duration, intervalBalancing.Interval, DamageTypes.Normal);
		}

		#endregion
	}
}
