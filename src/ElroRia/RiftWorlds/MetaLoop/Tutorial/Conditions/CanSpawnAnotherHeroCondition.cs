/*
 * Answers whether at least one hero can still be spawned. For each hero id the battle service
 * reports as available, it looks up the current player's hero configuration and asks the mana
 * service whether CanSpawnHero allows that configuration for Teams.Player.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class CanSpawnAnotherHeroCondition : BaseTutorialCondition
    {
        public CanSpawnAnotherHeroCondition()
        {
        }

        public override bool IsConditionFulfilled()
        {
            long playerId = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Id;
            var heroService = ServiceRegistry.Get<HeroConfigurationService>();
            var manaService = ServiceRegistry.Get<ManaService>();
            var battleService = ServiceRegistry.Get<BattleService>();
            List<long> availableHeroIds = battleService.GetAvailableHeroIds();
            // The loop stops at the first spawnable hero; an empty list, or a list with no
            // spawnable hero, returns false.
            for (int i = 0; i < availableHeroIds.Count; i++)
            {
                // CanSpawnHero takes a configuration Id rather than a hero id, so each available
                // id is mapped through the player's configuration first.
                int heroConfigurationId = heroService.GetPlayerHeroConfiguration(playerId, availableHeroIds[i]).Id;
                if (manaService.CanSpawnHero(Teams.Player, heroConfigurationId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
