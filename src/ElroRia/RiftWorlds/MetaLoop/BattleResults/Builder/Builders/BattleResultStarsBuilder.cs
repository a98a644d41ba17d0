/*
 * Adds the stars display prefab to the result screen after a won battle.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders
{
	public class BattleResultStarsBuilder : ABattleResultPrefabBuilder
	{
		public BattleResultStarsBuilder()
		{
			
		}

		public override bool CanUseContext(ResultScreenContext context)
		{
			return context.HasPlayerWon;
		}

		protected override string PrefabPath(ResultScreenContext context)
		{
			// Same prefab regardless of the context.
			return "Prefabs/MetaLoop/BattleResult/StarsDisplay";
		}
	}
}
