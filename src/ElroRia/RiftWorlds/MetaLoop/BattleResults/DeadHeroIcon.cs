/*
 * Displays one defeated hero's portrait as a cell of the defeated heroes panel.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults
{
    public class DeadHeroIcon : BaseUI
    {
        private Image heroImage;

        protected override void Awake()
        {
            base.Awake();
            heroImage = this.GetUIComponent<Image>("HeroImage/HeroPictureImage");
        }

        public void SetHero(HeroVO heroVo)
        {
            // The icon is looked up by the balancing id of the hero's configuration rather than by
            // the VO's config id, so a configuration must exist for heroVo.ConfigId.
            var hero = Communication.ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(heroVo.ConfigId);
            SetHeroPicture(AssetsDatabase.HeroIconProvider.GetAsset(hero.Balancing.Id));
        }

        private void SetHeroPicture(Sprite icon)
        {
            heroImage.sprite = icon;
        }
    }
}
