/*
 * Configures each DamageOverTimeComponent that the spawner base class creates, giving it magic
 * damage, ability power factor, the inherited duration, the interval and the Magic damage type.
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
	public class DamageOverTime : BattleComponentOverTimeSpawner<DamageOverTimeComponent>, IBalancingUser, IBalancingUser<IntervalBalancing>, IBalancingUser<MagicAttackBalancing>
	{
		#region Fields

		private IntervalBalancing intervalBalancing;
		private MagicAttackBalancing damageBalancing;

		#endregion

		#region Implemented Interfaces 

		/// <summary>
		/// Write-only explicit implementations are the only way these fields get set, and both must
		/// be set before SetupComponent runs or it dereferences null.
		/// </summary>
		IntervalBalancing IBalancingUser<IntervalBalancing>.Balancing { set { intervalBalancing = value; } }
		MagicAttackBalancing IBalancingUser<MagicAttackBalancing>.Balancing { set { damageBalancing = value; } }

		#endregion

		#region Methods

		protected override void SetupComponent (DamageOverTimeComponent newComponent)
		{
			base.SetupComponent (newComponent);
			// Values are passed as balanced, with no extra scaling; DurationBalancing comes from
			// the base class.
			newComponent.Init (damageBalancing.MagicDamage, damageBalancing.AbilityPowerFactor, DurationBalancing.Duration, intervalBalancing.Interval, DamageTypes.Magic);
		}

		#endregion
	}
}
