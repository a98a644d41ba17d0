/*
 * Fills the hero grid with the player's heroes. It gets them from HeroSortService in the current
 * sort mode and passes the hero to upgrade and every food hero as the ids to exclude. Setup must
 * run before RegisterView, which uses the grid controller it looks up. Dropping a hero onto the
 * grid dispatches RemoveFoodHeroSignal with that hero's id.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.VOs;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class HeroUpgradeHeroCollectionController : BaseUI
    {
        /* UI */
        private HeroManagementGridController availableHeroGridController;

        #region setup
        public void Setup()
        {
            availableHeroGridController = GetUIComponent<HeroManagementGridController>("HeroCollectionGrid");
        }
        #endregion

        public void RegisterView()
        {
            availableHeroGridController.DropItem += DropOnHeroInventory;
        }

        public void UnRegisterView()
        {
            availableHeroGridController.DropItem -= DropOnHeroInventory;
        }

        public void UpdateAvailableHeroesGridData()
        {
            var heroProgressionModel = ModelRegistry.Get<HeroProgressionModel>();
            SortModes sortMode = Communication.ServiceRegistry.Get<RiftWorldsClient.Hero.Service.HeroSortService>().SortMode;
            // The hero to upgrade comes first, then every food hero. This list goes with the sort
            // mode to GetCurrentPlayerHeroCollectionSortedExcluding, and the result is exactly
            // what the grid shows.
            var highlightedItems = new List<long>();
            highlightedItems.Add(heroProgressionModel.HeroToUpgrade);
            highlightedItems.AddRange(heroProgressionModel.FoodHeroes);

            InternalList<HeroVO> availableHeroes = Communication.ServiceRegistry.Get<RiftWorldsClient.Hero.Service.HeroSortService>().GetCurrentPlayerHeroCollectionSortedExcluding(sortMode,
                                                                                                                                            highlightedItems);
            availableHeroGridController.UpdateData(availableHeroes);
        }

        /// <summary>
        /// Only the dropped hero's id is used; the sender and the hero it was dropped onto are
        /// ignored.
        /// </summary>
        private void DropOnHeroInventory(HeroGridController sender, long droppedHeroId, long droppedOverHeroId)
        {
            SignalRegistry<long>.Get<RemoveFoodHeroSignal>().Dispatch(droppedHeroId);
        }
    }
}
