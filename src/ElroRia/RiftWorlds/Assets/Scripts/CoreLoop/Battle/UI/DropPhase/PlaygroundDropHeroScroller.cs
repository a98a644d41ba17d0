/*
 * Fills the drop bar in playground mode with one button for every hero configuration, not just the
 * heroes the player owns. All buttons show the star count and level currently chosen in
 * PlaygroundModel, and are redrawn whenever UpdatePlaygroundLevelSettingsSignal fires. Spawning is
 * never restricted here, and removal and spawn events are ignored, so the set of buttons stays
 * fixed once populated. Register and UnRegister must be called in pairs so the signal listener is
 * not left attached.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase
{
    public class PlaygroundDropHeroScroller : DropHeroScroller
    {
        protected override void PopulateHeroes()
        {
            // Each configuration yields one button keyed by its configuration id, so the button Id
            // here is a config id, not a player hero id.
            var allHeroConfigs = ServiceRegistry.Get<HeroConfigurationService>().GetAllConfigurations();
            for (var index = 0; index < allHeroConfigs.Count; index++)
            {
                SpawnHeroButton(allHeroConfigs[index].Id);
            }
        }

        public override void Register()
        {
            base.Register();
            SignalRegistry<int, int>.Get<UpdatePlaygroundLevelSettingsSignal>().AddListener(OnLevelSettingsUpdated);
        }
        
        public override void UnRegister()
        {
            base.UnRegister();
            SignalRegistry<int, int>.Get<UpdatePlaygroundLevelSettingsSignal>().RemoveListener(OnLevelSettingsUpdated);
        }

        /// <summary>
        /// The signal's star and level arguments are ignored; SetButtonLevel rereads both values
        /// from PlaygroundModel for every existing button.
        /// </summary>
        private void OnLevelSettingsUpdated(int starLevel, int level)
        {
            for (int i = 0; i < heroButtons.Count; i++)
            {
                SetButtonLevel(heroButtons[i]);               
            }
        }

        protected override void OnHeroRemoved(HeroIdVO heroes)
        {
            //not used here
        }

        private void SpawnHeroButton(int heroConfigId)
        {
            var heroButtonGameObject = HeroButtonPrefab.Spawn(Vector3.zero);
            // Buttons are reset to full scale; the team scroller spawns at 0.8.
            heroButtonGameObject.transform.localScale = new Vector3(1, 1, 1);
            var heroButton = heroButtonGameObject.GetComponent<PlayerHeroButton>();
            SetupHeroButtonData(heroButton, heroConfigId);
            AddButton(heroButton);
        }

        private void SetupHeroButtonData(PlayerHeroButton heroButton, int heroConfigId)
        {
            heroButton.Id = heroConfigId;
            // The order matters: UpdateViewWithConfigID hides the level badge, then
            // SetButtonLevel's SetLevel call makes it visible again with the playground level.
            heroButton.UpdateViewWithConfigID(heroConfigId);
            SetButtonLevel(heroButton);
        }

        private void SetButtonLevel(PlayerHeroButton heroButton)
        {
            heroButton.SetQualityStars(ModelRegistry.Get<PlaygroundModel>().CurrentStars);
            // The max-level flag is always false here, so the max label never shows in playground
            // mode.
            heroButton.SetLevel(ModelRegistry.Get<PlaygroundModel>().CurrentLevel, false);
        }

        protected override bool CanSpawnHero(long heroId)
        {
            return true; //nothing to restrict here
        }

        protected override void HeroesSpawned(global::ElroRia.RiftWorlds.Communication.Helpers.InternalList<global::ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs.SpawnZoneVO> heroes)
        {
            //not used here
        }
    }
}
