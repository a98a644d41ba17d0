/*
 * Fills the drop bar with one button for each hero that BattleService reports as still available,
 * and keeps the bar in step with the battle. Each button shows the player's hero data and whether
 * that hero leads the active team. A button is enabled only while ManaService allows team A to
 * spawn that hero. When a team A hero is spawned its button is removed; when a hero is removed a
 * button is spawned again and the bar is rebuilt.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase
{
    public class TeamDropHeroScroller : DropHeroScroller
    {
        protected override void PopulateHeroes()
        {
            BattleService battleService = ServiceRegistry.Get<BattleService>();
            List<long> availableHeroIds = battleService.GetAvailableHeroIds();
            for (int i = 0; i < availableHeroIds.Count; i++)
            {
                // Button ids here are player hero ids, the same ids later passed to CanSpawnHero
                // and RemoveButton.
                SpawnHeroButton(availableHeroIds[i]);
            }
        }

        private void SpawnHeroButton(long heroId)
        {
            var heroButtonGameObject = HeroButtonPrefab.Spawn(Vector3.zero);
            // Team buttons are drawn at 0.8 scale on x and y, with z left at 1.
            heroButtonGameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            var heroButton = heroButtonGameObject.GetComponent<PlayerHeroButton>();
            SetupHeroButtonData(heroButton, heroId);
            AddButton(heroButton);
        }

        private void SetupHeroButtonData(PlayerHeroButton heroButton, long heroId)
        {
            var hero = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(heroId);

            heroButton.Id = heroId;
            heroButton.UpdateView(hero);
            // Exactly one button is marked as leader: the one whose id matches the active team's
            // LeaderId.
            long leaderHeroId = ServiceRegistry.Get<TeamService>().GetCurrentActiveTeam().LeaderId;
            heroButton.SetLeader(leaderHeroId == heroId);
        }
        
        protected override void UpdateButtonState(PlayerHeroButton heroButton)
        {
            heroButton.SetEnabled(CanSpawnHero(heroButton.Id));
        }

        protected override bool CanSpawnHero(long heroId)
        {
            // Mana is checked against the hero's configuration id, so the player hero id is first
            // mapped to its configuration.
            HeroConfigurationVO heroConfigVO = ServiceRegistry.Get<HeroConfigurationService>().GetCurrentPlayerHeroConfiguration(heroId);
            var canSpawnHero = ServiceRegistry.Get<ManaService>().CanSpawnHero(Teams.A, heroConfigVO.Id);
            return canSpawnHero;
        }
        
        protected override void OnHeroRemoved(HeroIdVO vo)
        {
            // A HeroId of -1 skips spawning a new button, but the bar is still rebuilt and every
            // button state is still refreshed.
            if(vo.HeroId != -1)
                SpawnHeroButton(vo.HeroId);
            // PopulateBarWithButtons runs after the optional spawn so the new button is placed in
            // the bar before states are recalculated.
            PopulateBarWithButtons();
            UpdateButtonStates();
        }

        protected override void HeroesSpawned(InternalList<SpawnZoneVO> heroes)
        {
            for (int i = 0; i < heroes.Count; i++)
            {
                var spawnZoneVO = heroes[i];
                // Each spawn zone entry is resolved to its live hero through its in-game id, in
                // order to get the team and the player hero id.
                var heroAdapter = ServiceRegistry.Get<HeroSpawnService>().GetHero<HeroAdapter>(spawnZoneVO.InGameId);
                // Only team A spawns remove buttons; enemy spawns in the same batch are skipped.
                if (heroAdapter.Team == Teams.A)
                    RemoveButton(heroAdapter.HeroId);
            }
            // Spending mana on a spawn can change which remaining heroes are affordable, so every
            // button state is refreshed once after the whole batch.
            UpdateButtonStates();
        }
    }
}
