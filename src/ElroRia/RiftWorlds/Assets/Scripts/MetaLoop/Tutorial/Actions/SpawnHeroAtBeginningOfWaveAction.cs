using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Drops one hero of the team for the player as the wave begins: the first of the team's saved layout
    /// that is not on the field yet, where the layout puts it.
    /// </summary>
    public class SpawnHeroAtBeginningOfWaveAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            GridSavedZoneConfigurationVO layout = ServiceRegistry.Get<GridPersistenceService>().GetCurrentTeamSavedLayout();
            if (layout == null)
            {
                return;
            }

            HashSet<long> spawned = new HashSet<long>();
            foreach (HeroAdapter hero in ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<HeroAdapter>(Teams.Player))
            {
                spawned.Add(hero.HeroId);
            }
            foreach (GridSavedZoneVO savedZone in layout.SavedZones)
            {
                if (!spawned.Contains(savedZone.HeroId))
                {
                    SpawnZoneVO zone = new SpawnZoneVO(new List<Cell>(savedZone.Cells)) { HeroId = savedZone.HeroId };
                    long playerId = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Id;
                    SignalRegistry<SpawnZoneVO, Teams, bool, long>.Get<SpawnHeroSignal>().Dispatch(zone, Teams.Player, true, playerId);
                    return;
                }
            }
        }
    }
}
