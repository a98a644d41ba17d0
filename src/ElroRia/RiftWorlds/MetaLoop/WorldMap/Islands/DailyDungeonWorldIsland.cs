/*
 * Shows the daily dungeon as a world-map island. It takes its world and zone name from the dungeon
 * progress model, greys itself out while the content gate keeps the mode locked, and otherwise
 * shows a live countdown to the dungeon's expiration. RefreshDungeonView runs on initialization
 * and again on every dungeon state update signal, and each run resets the current world and the
 * lock state. Update then rewrites the countdown every frame unless the island is locked.
 * RegisterCore and UnRegisterCore must be called in pairs so the signal listener is added and
 * removed once each.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap.Islands
{
    public class DailyDungeonWorldIsland : WorldIsland
    {
        private BaseLabel dungeonNameLabel;
        private BaseLabel timeLabel;

        /// <summary>
        /// Stays null until RefreshDungeonView first runs, so World must not be read before
        /// InitializeViewFromCore or the first state signal.
        /// </summary>
        private IWorldEntity currentWorld;

        public override GameModeTypes GameMode => GameModeTypes.DailyDungeon;

        public override Worlds World => currentWorld.WorldType;

        protected override void Awake()
        {
            base.Awake();

            timeLabel = GetUIComponent<BaseLabel>("NamePlateCanvas/TimeBackground/TimeText");
            dungeonNameLabel = GetUIComponent<BaseLabel>("NamePlateCanvas/DungeonName/DungeonNameText");
        }

        public override void InitializeViewFromCore()
        {
            RefreshDungeonView();
        }

        public override void RegisterCore()
        {
            base.RegisterCore();

            SignalRegistry.Get<DungeonStateUpdatedSignal>().AddListener(OnStateChanged);
        }

        public override void UnRegisterCore()
        {
            base.UnRegisterCore();

            SignalRegistry.Get<DungeonStateUpdatedSignal>().RemoveListener(OnStateChanged);
        }

        /// <summary>
        /// While locked, this returns early so the unlock-level message written by
        /// RefreshDungeonView is not overwritten by the countdown.
        /// </summary>
        private void Update()
        {
            if (IsWorldLocked)
            {
                return;
            }

            // The timestamp is read fresh each frame, so a new expiration from a state update
            // shows on the next frame without extra wiring.
            long currentSeasonExpirationTimestamp = ModelRegistry.Get<DungeonProgressModel>().ExpirationTimestamp;
            string expirationString = ServiceRegistry.Get<TimeService>().FormatDurationFromTimeStamp(currentSeasonExpirationTimestamp);
            timeLabel.SetLabel(expirationString);
        }

        private void OnStateChanged()
        {
            RefreshDungeonView();
        }

        private void RefreshDungeonView()
        {
            var zone = ModelRegistry.Get<DungeonProgressModel>().CurrentZone;
            currentWorld = zone.World;

            ContentGateService contentGateService = ServiceRegistry.Get<ContentGateService>();

            // SetWorldLocked runs on every refresh, so a mode that becomes unlocked restores its
            // original materials and collider on the next state signal.
            var contentLocked = !contentGateService.IsContentUnlocked(ContentGateTypes.DailyDungeon);
            SetWorldLocked(contentLocked);
            SetupWorldName("worldselect_world_dailydungeon");
            dungeonNameLabel.SetLabel(zone.Name);

            // Only the locked case writes timeLabel here. When unlocked, Update fills it on the
            // next frame.
            if (contentLocked)
            {
                var unlockLevel = contentGateService.GetContentUnlockLevel(ContentGateTypes.DailyDungeon);
                timeLabel.SetLabel("worldselect_world_dailydungeon_locked", unlockLevel);
            }
        }
    }
}
