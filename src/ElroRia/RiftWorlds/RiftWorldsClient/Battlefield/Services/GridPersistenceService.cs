using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services
{
    /// <summary>
    /// Keeps, for the rest of the game's run, how the player placed each team's heroes (not a hero with no
    /// player's hero behind it, like the tutorial's helper) when a fight started (SaveGridSetupSignal), and
    /// places the team's heroes so again (LoadSavedGridSignal), each with the mana left for it as a drop; the
    /// team is the one the battle is fought with.
    /// </summary>
    public class GridPersistenceService
    {
        private readonly Dictionary<int, GridSavedZoneConfigurationVO> savedLayouts = new Dictionary<int, GridSavedZoneConfigurationVO>();

        public GridPersistenceService()
        {
            SignalRegistry.Get<SaveGridSetupSignal>().AddListener(SaveCurrentTeamLayout);
            SignalRegistry.Get<LoadSavedGridSignal>().AddListener(LoadCurrentTeamLayout);
        }

        public bool HasSavedData()
        {
            return GetCurrentTeamSavedLayout() != null;
        }

        /// <summary>
        /// The placement kept for the battle's team; null when none was kept.
        /// </summary>
        public GridSavedZoneConfigurationVO GetCurrentTeamSavedLayout()
        {
            GridSavedZoneConfigurationVO layout;
            savedLayouts.TryGetValue(ModelRegistry.Get<BattleModel>().PlayerTeamId, out layout);
            return layout;
        }

        private void SaveCurrentTeamLayout()
        {
            List<GridSavedZoneVO> savedZones = new List<GridSavedZoneVO>();
            BattleFieldGridService gridService = ServiceRegistry.Get<BattleFieldGridService>();
            foreach (HeroAdapter hero in ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<HeroAdapter>(Teams.Player).FindAll(hero => hero.HeroId >= 0))
            {
                SpawnZoneVO zone = gridService.GetZoneOfHero(hero.InGameId);
                savedZones.Add(new GridSavedZoneVO(hero.HeroId, new List<Cell>(zone.Cells)));
            }
            savedLayouts[ModelRegistry.Get<BattleModel>().PlayerTeamId] = new GridSavedZoneConfigurationVO(savedZones);
        }

        private void LoadCurrentTeamLayout()
        {
            GridSavedZoneConfigurationVO layout = GetCurrentTeamSavedLayout();
            if (layout == null)
            {
                return;
            }

            long playerId = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Id;
            bool refused = false;
            foreach (GridSavedZoneVO savedZone in layout.SavedZones)
            {
                // A hero not on the field yet comes as a drop does: only with the mana left for it.
                long heroId = savedZone.HeroId;
                if (!ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<HeroAdapter>(Teams.Player).Exists(hero => hero.HeroId == heroId)
                    && !ServiceRegistry.Get<ManaService>().CanSpawnHero(Teams.Player, ServiceRegistry.Get<HeroConfigurationService>().GetCurrentPlayerHeroConfiguration(heroId).Id))
                {
                    refused = true;
                    continue;
                }
                SpawnZoneVO zone = new SpawnZoneVO(new List<Cell>(savedZone.Cells)) { HeroId = savedZone.HeroId };
                SignalRegistry<SpawnZoneVO, Teams, bool, long>.Get<SpawnHeroSignal>().Dispatch(zone, Teams.Player, true, playerId);
            }
            if (refused)
            {
                SignalRegistry<PopupDataVO>.Get<ShowPopupSignal>().Dispatch(new PopupDataVO { Title = "messagebox_title_information", Text = "tutorial_nomana_message_1" });
            }
        }
    }
}
