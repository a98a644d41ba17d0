/*
 * Lists the daily dungeon's levels, taking zones from the dungeon progress model and labelling
 * them with the zone name. While registered it listens for dungeon state updates. It rebuilds the
 * list whenever one arrives while the list is active in the hierarchy, using the target level's
 * zone or else the model's current zone.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Dungeon.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap.LevelList
{
    public class WorldMapDungeonLevelList : WorldMapPvELevelList<IDungeonBattleEntity, IDungeonZoneEntity>
    {
        private BaseLabel zoneNameLabel;

        protected override void Awake()
        {
            base.Awake();
            zoneNameLabel = GetUIComponent<BaseLabel>("ZoneNameLabel");
        }

        public override void RegisterCore()
        {
            base.RegisterCore();
            SignalRegistry.Get<DungeonStateUpdatedSignal>().AddListener(OnDungeonStateUpdated);
        }

        public override void UnRegisterCore()
        {
            base.UnRegisterCore();
            SignalRegistry.Get<DungeonStateUpdatedSignal>().RemoveListener(OnDungeonStateUpdated);
        }

        private void OnDungeonStateUpdated()
        {
            // An update that arrives while the list is inactive is dropped. Nothing here replays
            // it when the list becomes active again.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            InitializeLevelsList();
        }

        protected override void InitializeLevelsList()
        {
            // The target level takes precedence even on state updates, so with a target set, an
            // update redraws the target's zone rather than the model's new current zone.
            if (targetLevel != null)
            {
                InitializeWithZone(targetLevel.Zone);
            }
            else
            {
                var dungeonProgressModel = ModelRegistry.Get<DungeonProgressModel>();
                var zone = dungeonProgressModel.CurrentZone;
                InitializeWithZone(zone);
            }
        }

        protected override void InitializeWithZone(IDungeonZoneEntity zone)
        {
            // The zone name label is set after the base has handled the zone, and it is updated
            // again on every rebuild.
            base.InitializeWithZone(zone);
            zoneNameLabel.SetLabel(zone.Name);
        }
    }
}
