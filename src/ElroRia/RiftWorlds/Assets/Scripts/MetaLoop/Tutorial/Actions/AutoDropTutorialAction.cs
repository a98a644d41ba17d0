/*
 * Tutorial action that fills the player's side of the battlefield. It first asks the grid to
 * restore the saved layout. It then walks every hero the battle offers, skips those already
 * spawned for the player's team, and places each remaining one. Each placement uses the first free
 * zone the grid finds near a central front cell, sized to the hero's grid footprint, and is
 * spawned by signal in the current player's name.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Drops the team's heroes for the player: where the team's saved layout puts them, as the drop screen's
    /// autodrop does, and a hero the layout does not hold yet on the free cell nearest to the front.
    /// </summary>
    public class AutoDropTutorialAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            // Must come before the loop: the loop spawns only heroes not already on the field, so
            // heroes placed from the saved layout are not spawned twice.
            SignalRegistry.Get<LoadSavedGridSignal>().Dispatch();

            BattleFieldGridService grid = ServiceRegistry.Get<BattleFieldGridService>();
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            // The player id is read once and passed with every spawn.
            long playerId = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Id;
            foreach (long heroId in ServiceRegistry.Get<BattleService>().GetAvailableHeroIds())
            {
                // The spawned list is checked again for each hero, by hero id.
                if (heroSpawnService.GetSpawnedHeroes<HeroAdapter>(Teams.Player).Exists(hero => hero.HeroId == heroId))
                {
                    continue;
                }
                // Uses the current player's own configuration of the hero, so the zone matches
                // that hero's grid rows and columns.
                HeroConfigurationVO configuration = ServiceRegistry.Get<HeroConfigurationService>().GetCurrentPlayerHeroConfiguration(heroId);
                // The search centres on cell (Width / 2 - 1, Height / 2). For example, a 10 by 6
                // grid gives cell (4, 3).
                SpawnZoneVO zone = grid.FindFreeZoneIncluding(SpawnZoneVO.INVALID, new Cell(grid.Width / 2 - 1, grid.Height / 2), configuration.Balancing.GridRows, configuration.Balancing.GridColumns, Teams.Player);
                // The zone carries the hero id to the spawn signal.
                zone.HeroId = heroId;
                SignalRegistry<SpawnZoneVO, Teams, bool, long>.Get<SpawnHeroSignal>().Dispatch(zone, Teams.Player, false, playerId);
            }
        }
    }
}
