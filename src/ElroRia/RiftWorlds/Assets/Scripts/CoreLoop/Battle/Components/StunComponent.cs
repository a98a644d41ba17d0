#region

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;

#endregion

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components
{
	public class StunComponent : BaseBattleComponent
	{
		private bool stunApplied;

		public override void Setup(IBattleComponentSpawner battleComponentSpawner, IAttacker owner, ITarget target)
		{
			base.Setup(battleComponentSpawner, owner, target);
			// Checked before the modifier is set, so the start trigger fires only when the target
			// was not already stunned.
			if (!(bool)target.IsStunned)
				TriggerStart("stun", this);
			target.IsStunned.SetModifier(BattleBoolModifiers.Effect, true);
			stunApplied = true;
		}

		public override void Reset()
		{
			if (Target != null && stunApplied)
			{
				stunApplied = false;
				// Every stun on a target sits on its hero's game object, so one still applied there keeps
				// the single Effect modifier; the last one clears it.
				foreach (StunComponent other in GetComponents<StunComponent>())
				{
					if (other.stunApplied)
						return;
				}
				Target.IsStunned.SetModifier(BattleBoolModifiers.Effect, false);
				TriggerEnd("stun", this);
			}
		}
	}
}
