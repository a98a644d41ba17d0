/*
 * Makes a hero button in the upgrade list show whether the hero can be used as food, and whether
 * feeding it earns the XP bonus badge. Awake runs the base setup and then looks up the bonus
 * container and its label under the button panel. UpdateView draws the hero through the base
 * class, then applies the food lock, then the bonus, and both of those ask the hero progression
 * service.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using Core.Localization;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Communication;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
	public class HeroUpgradeListCell : PlayerHeroButton
	{
		private const string BonusAmount = "50%";

		private GameObject bonusContainer;
		private Text bonusLabel;

		protected override void Awake()
		{
			base.Awake();

			bonusContainer = GetGameObject("ButtonPanel/BonusContainer");
			bonusLabel = GetUIComponent<Text>("ButtonPanel/BonusContainer/bonusLable");
		}

		public override void UpdateView(HeroVO hero)
		{
			base.UpdateView(hero);
			SetLocked(hero);
			ShowBonus(hero.ConfigId);
		}

		private void SetLocked(HeroVO hero)
		{
		    HeroProgressionService heroProgressionService = ServiceRegistry.Get<HeroProgressionService>();

		    var canUseHeroAsFood = heroProgressionService.CanUseHeroAsFood(hero.Id);
		    SetEnabled(canUseHeroAsFood);
		}

		private void ShowBonus(int configId)
		{
		    HeroProgressionService heroProgressionService = ServiceRegistry.Get<HeroProgressionService>();
		    bool isSameWorld = heroProgressionService.IsHeroFromSameWorld(configId);

		    // The badge shows only when the hero is from the same world and the current hero
		    // cannot evolve. In every other case the container and the label are both hidden, so
		    // calling UpdateView again for another hero clears a badge that was set earlier.
		    if (isSameWorld && !heroProgressionService.CanEvolveCurrentHero())
		    {
                bonusContainer.SetActive(true);
                bonusLabel.gameObject.SetActive(true);
                // The text is the localized "powerup_xp" string followed by " +50%".
                bonusLabel.text = Localize.Text("powerup_xp") + " +" + BonusAmount;
            }
		    else
		    {
		        bonusContainer.SetActive(false);
		        bonusLabel.gameObject.SetActive(false);
		    }
		}
	}
}
