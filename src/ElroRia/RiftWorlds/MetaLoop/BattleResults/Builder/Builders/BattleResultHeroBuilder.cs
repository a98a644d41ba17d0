/*
 * Always adds a hero display to the result screen, picking the winner or loser prefab by whether
 * the player won.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders
{
	public class BattleResultHeroBuilder : ABattleResultPrefabBuilder
	{
		public BattleResultHeroBuilder()
		{
		}

		public override bool CanUseContext(ResultScreenContext context)
		{
			// Used for wins and losses alike.
			return true;
		}

		protected override string PrefabPath(ResultScreenContext context)
		{
			string path;

			if (context.HasPlayerWon)
			{
				path = "Prefabs/MetaLoop/BattleResult/WinnerHeroDisplay";
			}
			else
			{
				path = "Prefabs/MetaLoop/BattleResult/LoserHeroDisplay";
			}
			return path;
		}
	}
}
