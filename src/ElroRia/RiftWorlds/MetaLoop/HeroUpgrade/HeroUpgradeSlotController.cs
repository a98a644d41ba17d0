/*
 * Connects one upgrade slot, five food slots and one global drop receiver to the hero progression
 * flow. Drops on these targets become signals: AddFoodHeroSignal with the food slot's position (or
 * -1 for the global receiver), and SetUpgradeHeroSignal for the upgrade slot. UpdateSlotHeroes
 * redraws every slot from HeroProgressionModel and then picks the food slot layout. Setup must run
 * before RegisterView, UnRegisterView or UpdateSlotHeroes, because it is the only place the slot
 * fields are filled. RegisterView and UnRegisterView must be called in pairs so each handler is
 * attached once.
 */
using UnityEngine;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
	public class HeroUpgradeSlotController : BaseUI
	{
        private HeroUpgradeSlot upgradeSlot;
		private HeroUpgradeFoodSlot[] foodSlots;
        private HeroUpgradeDropReceiver globalReceiver;
        
		////EVENTS/////
		private void DropOnFoodSlot(HeroUpgradeDropReceiver sender, long heroId)
		{
		    int index;
		    // A linear search finds which food slot sent the drop. If the sender is not in the
		    // array, index ends at foodSlots.Length, which is 5, and that value is dispatched.
		    for (index = 0; index < foodSlots.Length; ++index)
		    {
		        if (foodSlots[index] == sender)
		            break;
		    }
		    SignalRegistry<long, int>.Get<AddFoodHeroSignal>().Dispatch(heroId, index);
		}

        private void DropOnUpgradeSlot(HeroUpgradeDropReceiver sender, long heroId)
        {
            SignalRegistry<long>.Get<SetUpgradeHeroSignal>().Dispatch(heroId);
        }

        private void DropOnGlobalReceiver(HeroUpgradeDropReceiver sender, long heroId)
        {
            // A drop anywhere outside the slots sends -1 in place of a slot position.
            SignalRegistry<long, int>.Get<AddFoodHeroSignal>().Dispatch(heroId, -1);
        }

        #region Public Methods
        public void Setup()
        {
			upgradeSlot = GetUIComponent<HeroUpgradeSlot>("UpgradeSlotCell");
            globalReceiver = GetUIComponent<HeroUpgradeDropReceiver>("GlobalReceiver");
	        // Exactly five food slots are looked up by name. For example, i = 0 gives
	        // "FoodSlots/FoodSlotCell (1)".
	        foodSlots = new HeroUpgradeFoodSlot[5];
            for (int i = 0; i < foodSlots.Length; ++i)
	        {
		        foodSlots[i] = GetUIComponent<HeroUpgradeFoodSlot>("FoodSlots/FoodSlotCell (" + (i + 1) + ")");
			}
        }

        public void RegisterView()
        {
	        for (int i = 0; i < foodSlots.Length; ++i)
	        {
	            HeroUpgradeFoodSlot foodSlot = foodSlots[i];
	            foodSlot.DropItem += DropOnFoodSlot;
	        }

            upgradeSlot.DropItem += DropOnUpgradeSlot;

            globalReceiver.DropItem += DropOnGlobalReceiver;
        }

		public void UnRegisterView()
		{
            // This removes the same handlers that RegisterView added, so repeated register and
            // unregister cycles do not stack subscriptions.
            for (int i = 0; i < foodSlots.Length; ++i)
            {
                HeroUpgradeFoodSlot foodSlot = foodSlots[i];
                foodSlot.DropItem -= DropOnFoodSlot;
            }

            upgradeSlot.DropItem -= DropOnUpgradeSlot;
            globalReceiver.DropItem -= DropOnGlobalReceiver;
        }

        public void UpdateSlotHeroes()
        {
	        var heroProgressModel = ModelRegistry.Get<HeroProgressionModel>();
            upgradeSlot.SetHero(heroProgressModel.HeroToUpgrade);

	        // The loop runs over the model's FoodHeroes array but writes into foodSlots by the
	        // same index, so the model must not hold more than five entries.
	        for (int i = 0; i < heroProgressModel.FoodHeroes.Length; ++i)
	        {
		        HeroUpgradeFoodSlot slot = foodSlots[i];
				long newHero = heroProgressModel.FoodHeroes[i];

		        // An entry of -1 in the model marks an empty food position.
		        if (newHero == -1)
		        {
			        slot.RemoveHero();
		        }
		        else
		        {
			        slot.SetHero(newHero);
		        }
	        }

            UpdateFoodSlotLayout();
        }
        #endregion
        
        private void UpdateFoodSlotLayout()
        {
            //show food slots according to required progression
            var heroProgressModel = ModelRegistry.Get<HeroProgressionModel>();

            // With no hero to upgrade (-1), the food slots keep whatever layout they last had.
            if (heroProgressModel.HeroToUpgrade != -1)
            {
                HeroProgressionService heroProgressionService = ServiceRegistry.Get<HeroProgressionService>();

                // Evolution is checked before the maximum level, so an evolution-ready hero gets
                // the evolution layout even if it is at its maximum.
                if (heroProgressionService.IsCurrentUpgradeAnEvolution())
                {
                    HeroVO hero = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroProgressModel.HeroToUpgrade);
                    ShowEvolutionMode(hero.StarValue);
                }
                else if (heroProgressionService.IsCurrentHeroAtMaximum())
                {
                    ShowMaxLevelMode();
                }
                else
                {
                    ShowUpgradeMode();
                }
            }
        }
        
        /// <summary>
        /// At maximum level no food can be added, so all five food slots are hidden.
        /// </summary>
        private void ShowMaxLevelMode()
        {
            for (int i = 0; i < foodSlots.Length; ++i)
            {
                foodSlots[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// In a plain upgrade, all slots show with no stars.
        /// </summary>
        private void ShowUpgradeMode()
        {
            for (int i = 0; i < foodSlots.Length; ++i)
            {
                foodSlots[i].ShowStars(0);
                foodSlots[i].gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// For example, 3 stars makes slots 0 to 2 visible, each showing 3 stars, and hides slots 3
        /// and 4.
        /// </summary>
        private void ShowEvolutionMode(int numberOfStars)
        {
            for (int i = 0; i < foodSlots.Length; ++i)
            {
                foodSlots[i].ShowStars(numberOfStars);
                foodSlots[i].gameObject.SetActive(i < numberOfStars);
            }
        }
    }
}
