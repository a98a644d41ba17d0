/*
 * Adds the league promotion prefab only when a PvP win raises the player's league.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders
{
	public class BattleResultPvPLeagueBuilder : ABattleResultPrefabBuilder
	{
		public BattleResultPvPLeagueBuilder()
		{
			
		}

		public override bool CanUseContext(ResultScreenContext context)
		{
			PvPResultScreenContext pvpContext = context as PvPResultScreenContext;
			// The && means a loss never reads the ranks; a win from league 2 to 3 qualifies,
			// staying in league 2 does not.
			return context.HasPlayerWon && pvpContext.NewRank.League > pvpContext.OldRank.League;
		}

		protected override string PrefabPath(ResultScreenContext context)
		{
			return "Prefabs/MetaLoop/BattleResult/PvPLeaguePromotion";
		}
	}
}
