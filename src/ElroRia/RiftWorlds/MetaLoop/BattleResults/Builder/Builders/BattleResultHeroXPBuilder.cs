/*
 * Adds the hero XP gain prefab to the result screen, only for won battles.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders
{
	public class BattleResultHeroXPBuilder : ABattleResultPrefabBuilder
	{
		public BattleResultHeroXPBuilder()
		{
			
		}

		public override bool CanUseContext(ResultScreenContext context)
		{
			return context.HasPlayerWon;
		}

		protected override string PrefabPath(ResultScreenContext context)
		{
			// Same prefab for every winning context.
			return "Prefabs/MetaLoop/BattleResult/HeroXPGain";
		}
	}
}
