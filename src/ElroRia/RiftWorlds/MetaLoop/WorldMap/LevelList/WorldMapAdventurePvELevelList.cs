/*
 * Extends the generic PvE level list with a difficulty picker for adventure mode. It keeps the
 * picker, the PvE progress service's current difficulty and the shown zone in step. At
 * initialization a target level's zone wins; otherwise the current world's active zone is shown.
 * When the player changes difficulty, the service is updated first and the world's active zone is
 * then read back and shown.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;
using ElroRia.RiftWorlds.MetaLoop.Rewards;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap.LevelList
{
    public class WorldMapAdventurePvELevelList : WorldMapPvELevelList<IPvEAdventureBattleEntity, IPvEAdventureZoneEntity>
    {
        private PvEDifficultyController pvEDifficultyController;

        protected override void Awake()
        {
            base.Awake();

            pvEDifficultyController = GetUIComponent<PvEDifficultyController>("DifficultyContainer");
        }

        public override void RegisterView()
        {
            base.RegisterView();

            pvEDifficultyController.RegisterView();
            // The subscription is paired with the removal in UnRegisterView, so a list registered
            // twice without unregistering would handle each change twice.
            pvEDifficultyController.OnDifficultyChanged += OnDifficultyChanged;
        }

        public override void UnRegisterView()
        {
            base.UnRegisterView();

            pvEDifficultyController.UnRegisterView();
            pvEDifficultyController.OnDifficultyChanged -= OnDifficultyChanged;
        }

        public override void Initialize(IPvEAdventureBattleEntity targetLevel)
        {
            // The picker is refreshed after base initialization. It reads each button's enabled
            // state from the PvE progress service.
            base.Initialize(targetLevel);
            pvEDifficultyController.InitializeViewFromCore();
        }

        protected override void InitializeWithZone(IPvEAdventureZoneEntity zone)
        {
            base.InitializeWithZone(zone);
            pvEDifficultyController.SelectDifficulty(zone.Difficulty);
            // This syncs the service to the shown zone. A target level on another difficulty
            // therefore becomes the current difficulty.
            ServiceRegistry.Get<PvEProgressService>().SetCurrentDifficulty(zone.Difficulty);
        }

        protected override void InitializeLevelsList()
        {
            if (targetLevel != null)
            {
                InitializeWithZone(targetLevel.Zone);
            }
            else
            {
                var pveProgressService = ServiceRegistry.Get<PvEProgressService>();
                var currentWorld = pveProgressService.GetCurrentPvEWorld();
                var currentZone = currentWorld.ActiveZone;
                InitializeWithZone(currentZone);
            }
        }

        private void OnDifficultyChanged(PvEDifficulties pvEDifficulties)
        {
            var pveProgressService = ServiceRegistry.Get<PvEProgressService>();
            pveProgressService.SetCurrentDifficulty(pvEDifficulties);
            // ActiveZone is read only after the difficulty is set, so the zone shown is whatever
            // the service reports under the new choice. InitializeWithZone then sets the same
            // difficulty again.
            InitializeWithZone(pveProgressService.GetCurrentPvEWorld().ActiveZone);
        }
    }
}
