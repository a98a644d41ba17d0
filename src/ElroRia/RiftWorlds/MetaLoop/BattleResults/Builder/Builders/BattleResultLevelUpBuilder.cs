/*
 * Adds a level-up component after a won battle; unlike the prefab builders it creates the
 * component directly, without instantiating anything under the parent.
 */
using ElroRia.RiftWorlds.MetaLoop.BattleResults.Components;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders
{
	public class BattleResultLevelUpBuilder : IBattleResultComponentBuilder
	{
		public BattleResultLevelUpBuilder()
		{
		}
		
		public bool CanUseContext(ResultScreenContext context)
		{
			return context.HasPlayerWon;
		}

		public IBattleResultComponent CreateComponent(ResultScreenContext context, Transform componentParent)
		{
			return new LevelUpBattleResultComponent();
		}
	}
}
