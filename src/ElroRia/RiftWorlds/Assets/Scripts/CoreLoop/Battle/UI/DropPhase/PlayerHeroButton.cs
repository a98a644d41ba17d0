/*
 * Adds a level badge to the shared hero button for the local player's heroes. The badge is filled
 * from the hero's real level and max-level state, or from an explicit level via SetLevel. It is
 * hidden when the button is built from a bare configuration id, and SetLevel shows it again.
 * HideStats strips every overlay, leaving only the hero image.
 */
using ElroRia.RiftWorlds.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase
{
    public class PlayerHeroButton : BaseHeroButton
    {
        [SerializeField] protected HeroButtonLevelContainer levelContainer;

        public override void UpdateView(HeroVO hero)
        {
            base.UpdateView(hero);
            // The max-level flag comes from the progression service, looked up by hero id rather
            // than read from the VO.
            var heroProgressionDataService = ServiceRegistry.Get<HeroProgressionDataService>();
            SetLevel(hero.Level, heroProgressionDataService.IsHeroAtMaxLevel(hero.Id));
        }
        
        public override void UpdateViewWithConfigID(int configId)
        {
            base.UpdateViewWithConfigID(configId);
            // A configuration-only view carries no level, so the badge stays hidden until SetLevel
            // is called.
            levelContainer.SetVisible(false);
        }
        
        public override void SetLevel(int level, bool isMax)
        {
            base.SetLevel(level, isMax);
            levelContainer.SetVisible(true);
            // The badge is given the base class's heroLevel field rather than the level argument,
            // so base.SetLevel must run first.
            levelContainer.SetLevel(heroLevel, isMax);
        }

        public void HideStats()
        {
            manacostBackground.gameObject.SetActive(false);
            manacostText.gameObject.SetActive(false);
            levelContainer.gameObject.SetActive(false);
            for (var index = 0; index < stars.Length; index++)
            {
                stars[index].SetActive(false);
            }

            heroTypeImage.gameObject.SetActive(false);
            favoriteImage.gameObject.SetActive(false);
            leaderImageInvIcon.gameObject.SetActive(false);
        }
    }
}
