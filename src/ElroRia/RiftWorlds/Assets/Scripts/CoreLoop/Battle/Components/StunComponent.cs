#region

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;

#endregion

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components
{
	public class StunComponent : BaseBattleComponent
	{
		public override void Setup(IBattleComponentSpawner battleComponentSpawner, IAttacker owner, ITarget target)
		{
			base.Setup(battleComponentSpawner, owner, target);
			// Checked before the modifier is set, so the start trigger fires only when the target
			// was not already stunned.
			if (!(bool)target.IsStunned)
				TriggerStart("stun", this);
			target.IsStunned.SetModifier(BattleBoolModifiers.Effect, true);
		}

		public override void Reset()
		{
			if (Target != null)
			{
				// Clears the single Effect modifier, which also lifts any stun another component
				// set through the same key.
				Target.IsStunned.SetModifier(BattleBoolModifiers.Effect, false);
				TriggerEnd("stun", this);
			}
		}
	}
}
