/*
 * Adds the PvE rewards prefab to the result screen after a won battle.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders
{
	public class BattleResultPvERewardsBuilder : ABattleResultPrefabBuilder
	{
		public BattleResultPvERewardsBuilder()
		{
			
		}

		public override bool CanUseContext(ResultScreenContext context)
		{
			// A loss shows no rewards panel.
			return context.HasPlayerWon;
		}

		protected override string PrefabPath(ResultScreenContext context)
		{
			return "Prefabs/MetaLoop/BattleResult/PvERewards";
		}
	}
}
