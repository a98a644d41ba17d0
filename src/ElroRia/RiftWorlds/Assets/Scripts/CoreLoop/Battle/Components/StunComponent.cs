#region

using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;

#endregion

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components
{
	public class StunComponent : BaseBattleComponent
	{
		private static readonly Dictionary<ITarget, int> activeStuns = new Dictionary<ITarget, int>();
		private bool stunApplied;

		public override void Setup(IBattleComponentSpawner battleComponentSpawner, IAttacker owner, ITarget target)
		{
			base.Setup(battleComponentSpawner, owner, target);
			// Checked before the modifier is set, so the start trigger fires only when the target
			// was not already stunned.
			if (!(bool)target.IsStunned)
				TriggerStart("stun", this);
			target.IsStunned.SetModifier(BattleBoolModifiers.Effect, true);
			// A refresh sets up the same component again, which counts once.
			if (!stunApplied)
			{
				int count;
				activeStuns.TryGetValue(target, out count);
				activeStuns[target] = count + 1;
				stunApplied = true;
			}
		}

		public override void Reset()
		{
			if (Target != null && stunApplied)
			{
				stunApplied = false;
				int count;
				activeStuns.TryGetValue(Target, out count);
				if (count > 1)
				{
					activeStuns[Target] = count - 1;
					return;
				}
				activeStuns.Remove(Target);
				// Clears the single Effect modifier once no other stun component remains on the target.
				Target.IsStunned.SetModifier(BattleBoolModifiers.Effect, false);
				TriggerEnd("stun", this);
			}
		}
	}
}
