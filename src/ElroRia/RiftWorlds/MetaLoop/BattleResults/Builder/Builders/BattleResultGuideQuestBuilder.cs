/*
 * Adds the guide quest prefab to the result screen, only after a won battle.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders
{
	public class BattleResultGuideQuestBuilder : ABattleResultPrefabBuilder
	{
		public BattleResultGuideQuestBuilder()
		{
			
		}

		public override bool CanUseContext(ResultScreenContext context)
		{
			return context.HasPlayerWon;
		}

		protected override string PrefabPath(ResultScreenContext context)
		{
			// Fixed path, whatever the context.
			return "Prefabs/MetaLoop/BattleResult/GuideQuest";
		}
	}
}
