/*
 * Tutorial action that runs at the start of a wave. It reads the tutorial configuration's wave
 * list and takes the entry for the current wave number, counted from 1. It then spawns each helper
 * listed there on the player's team. Each helper gets a free zone near a central front cell, sized
 * to that helper's grid footprint, and is spawned from its configured star level and level.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Model;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Sends the player the help the tutorial's setup names for the wave that begins: its helpers are
    /// dropped on the player's half, nearest to the front.
    /// </summary>
    public class SpawnHeroAtBeginningOfWaveAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            // Each tutorial wave lists its own helpers.
            WaveConfigurationVO[] waves = ExternalDependenciesRegistry.Get<ITutorialConfigurationProvider>().GetTutorialConfiguration().Waves;
            int wave = ModelRegistry.Get<WaveModel>().CurrentWaveNumber;
            // Waves beyond the configured list get no helpers. For example, with three configured
            // waves, wave 4 returns here.
            if (wave > waves.Length)
            {
                return;
            }

            BattleFieldGridService grid = ServiceRegistry.Get<BattleFieldGridService>();
            // The front cell is (Width / 2 - 1, Height / 2). For example, an 8 by 6 grid gives (3,
            // 3). It is computed once for all helpers.
            Cell front = new Cell(grid.Width / 2 - 1, grid.Height / 2);
            foreach (BattleUnitConfigurationVO helper in waves[wave - 1].Helpers)
            {
                // The generic configuration for the helper's configuration id is used, not a
                // player's own copy.
                HeroConfigurationVO configuration = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(helper.ConfigurationId);
                SpawnZoneVO zone = grid.FindFreeZoneIncluding(SpawnZoneVO.INVALID, front, configuration.Balancing.GridRows, configuration.Balancing.GridColumns, Teams.Player);
                // Star level and level come from the tutorial configuration rather than from the
                // player's hero data.
                SignalRegistry<SpawnHeroFromDataVO>.Get<SpawnHeroFromDataSignal>().Dispatch(new SpawnHeroFromDataVO(zone, helper.ConfigurationId, helper.StarLevel, helper.Level, Teams.Player));
            }
        }
    }
}
