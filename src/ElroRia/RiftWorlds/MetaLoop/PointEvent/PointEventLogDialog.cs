/*
 * Dialog that lists point events as tabs, one panel per event. The shared components add a title
 * bar, a short currency bar and a back button. SetupDialog builds a TabController from the tab
 * button bar and the panel container. When the view is initialized, it requests point events
 * through GetEventsSignal and checks that the user name is set. Each EventsUpdatedSignal for point
 * events then rebuilds all tabs from the event service. RegisterCore and UnRegisterCore add and
 * remove that listener.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api;
using ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.impl;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals.Flow;
using ElroRia.RiftWorlds.UI;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventLogDialog : BaseDialog
    {
		/// <summary>
		/// Resource path of the panel prefab spawned once for each event tab.
		/// </summary>
		private const string panelPrefabPath = "Prefabs/MetaLoop/PointEvent/PointEventPanel";

        private TabController tabController;
        private ITabPanelContainer tabPanelContainer;
        private ITabButtonBar tabButtonBar;

        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();

            AddSharedComponent(DialogComponentTypes.TitleBar, true);
            GetSharedComponent<TitleBar>(DialogComponentTypes.TitleBar).Configure("pointevent_dialog_title", TitleIcons.PointEvents);

            AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
            GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.SCShort, true);

            AddSharedComponent(DialogComponentTypes.BackButton, true);
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            tabButtonBar = this.GetUIComponent<ITabButtonBar>("UICanvas/TabControl/TabButtonBar");
            tabPanelContainer = this.GetUIComponent<ITabPanelContainer>("UICanvas/TabControl/TabPanelContainer");

            tabController = new TabController(tabButtonBar, tabPanelContainer);
        }

        protected override void RegisterCore()
        {
            SignalRegistry<GameEventTypes>.Get<EventsUpdatedSignal>().AddListener(OnEventsUpdated);
        }

        protected override void UnRegisterCore()
        {
            SignalRegistry<GameEventTypes>.Get<EventsUpdatedSignal>().RemoveListener(OnEventsUpdated);
        }

        protected override void InitializeViewFromCore()
        {
            SetUserInteractionEnabled(true);

            // No tabs are built here; they appear only when OnEventsUpdated runs for POINT_EVENT.
            SignalRegistry<GameEventTypes>.Get<GetEventsSignal>().Dispatch(GameEventTypes.POINT_EVENT);
            SignalRegistry.Get<CheckUserNameSetSignal>().Dispatch();

        }

        private void OnEventsUpdated(GameEventTypes eventType)
        {
            // Updates for any other event type are ignored.
            if (eventType != GameEventTypes.POINT_EVENT)
            {
                return;
            }

            // Old tabs are cleared first so that repeated updates don't stack duplicates; an empty
            // event list leaves no tabs.
            tabController.ClearTabs();

            GameObject prefab = ResourceManager.Get<GameObject>(panelPrefabPath);
            EventService eventService = ServiceRegistry.Get<EventService>();
            IList<EventEntity> eventEntities = eventService.GetEvents(eventType);

            for (int i = 0; i < eventEntities.Count; i++)
            {
                EventEntity eventEntity = eventEntities[i];
                // Each panel is spawned from the pool and gets view and core registration before
                // UpdateData. It is then added as a tab titled with the event's text key.
                PointEventPanel panel = prefab.Spawn().GetComponent<PointEventPanel>();
                panel.RegisterView();
                panel.RegisterCore();
                panel.UpdateData(eventEntity.Id);
                tabController.AddTab(eventEntity.TitleLocaKey, panel);
            }
        }
    }
}
