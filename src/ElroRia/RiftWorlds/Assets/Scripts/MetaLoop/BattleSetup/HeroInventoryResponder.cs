/*
 * Feeds the hero inventory grid with the player's heroes in the HeroSortService's current sort
 * mode, leaving out any hero that a linked team responder currently lists. Team edits have no
 * effect here: removal and repositioning do nothing, replacement reports success, and there is no
 * leader.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.BattleSetup
{
	public class HeroInventoryResponder : IHeroGridResponder
	{
		/// <summary>
		/// Set through SetExclusionResponder; while it is null, the full collection is returned.
		/// </summary>
		private IHeroGridResponder exclusionResponder;

		public void RemoveHero(long heroId)
		{

		}

		public bool TryReplaceHero(long heroToReplace, long withHero)
		{
			return true;
		}

		public void RepositionHeroes(long heroToReplace, long withHero)
		{
			
		}

		public InternalList<HeroVO> GetHeroData()
		{
			InternalList<HeroVO> heroesInventoryData;
			var sortMode = ServiceRegistry.Get<HeroSortService>().SortMode;
			
			if (exclusionResponder == null)
			{
				heroesInventoryData = ServiceRegistry.Get<HeroSortService>().GetCurrentPlayerHeroCollectionSorted(sortMode);
			}
			else
			{
				// Asks the team responder for its pending team's heroes and collects their ids, so
				// heroes already on that team are left out of the inventory.
				var unavailableHeroesData = exclusionResponder.GetHeroData();
				var exclusionListItems = new List<long>();
				for (var i = 0; i < unavailableHeroesData.Count; i++)
				{
					exclusionListItems.Add(unavailableHeroesData[i].Id);
				}

				heroesInventoryData = ServiceRegistry.Get<HeroSortService>().GetCurrentPlayerHeroCollectionSortedExcluding(sortMode, exclusionListItems);
			}

			return heroesInventoryData;
		}

		public HeroVO GetLeaderHero()
		{
			return null;
		}
		
		public void SetExclusionResponder(HeroTeamResponder teamResponder)
		{
			exclusionResponder = teamResponder;
		}
	}
}
