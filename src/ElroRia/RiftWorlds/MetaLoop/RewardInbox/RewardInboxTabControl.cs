/*
 * Builds and drives the reward inbox tab strip. Tab 0 holds a chest panel, and tabs 1 to 6 each
 * get a spawned list controller for one reward type. Initialize must run first, because it creates
 * listTabs, the chest controller and the notification tags that every register and refresh method
 * loops over. RegisterCore subscribes to the inbox and chest inventory signals, and all of them
 * lead to RefreshView. RefreshView recounts the badge numbers and enables the chest tab only while
 * its content gate is open. A collected inbox reward also opens the reward dialog for that reward.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class RewardInboxTabControl : BaseTabControl
    {
        private const    string                  listPrefabPath = "Prefabs/MetaLoop/RewardInbox/RewardInboxList";
        /// <summary>
        /// The list order is significant: listTabs[i] owns notification tag i + 1, because tag 0
        /// belongs to the chest tab.
        /// </summary>
        private          List<RewardInboxListController> listTabs;
        private          ChestController                 chestController;
        private          TabControlNotificationTags      notificationTags;

        public void Initialize()
        {
            SetupTabControl();

            chestController = GetUIComponent<ChestController>("TabPanel1/ChestPanel");
            listTabs        = new List<RewardInboxListController>(6);
            // Added in panel order TabPanel2 to TabPanel7, which is why list index i maps to tab i
            // + 1.
            listTabs.Add(InstantiateListComponent<RewardInboxTicketListController>("TabPanel2"));
            listTabs.Add(InstantiateListComponent<RewardInboxHCListController>("TabPanel3"));
            listTabs.Add(InstantiateListComponent<RewardInboxSCListController>("TabPanel4"));
            listTabs.Add(InstantiateListComponent<RewardInboxEnergyListController>("TabPanel5"));
            listTabs.Add(InstantiateListComponent<RewardInboxRuneListController>("TabPanel6"));
            listTabs.Add(InstantiateListComponent<RewardInboxHeroesListController>("TabPanel7"));

            notificationTags = new TabControlNotificationTags();
            // One tag is added per tab button in button order, including the chest button at index
            // 0.
            for (int i = 0; i < tabButtons.Count; i++)
            {
                notificationTags.AddTab(tabButtons[i].transform);
            }

            for (int i = 0; i < listTabs.Count; i++)
            {
                listTabs[i].SetUpTooltips();
            }
        }

        public void RegisterCore()
        {
            SignalRegistry.Get<RewardInboxUpdatedSignal>().AddListener(RefreshView);
            SignalRegistry<RewardVO>.Get<InboxRewardCollectedSignal>().AddListener(OnRewardCollected);
            SignalRegistry<FreeChestInventory>.Get<FreeChestInventoryUpdatedSignal>().AddListener(OnFreeChestInventoryUpdated);
            SignalRegistry<ChestInventory>.Get<ChestInventoryUpdatedSignal>().AddListener(OnChestInventoryUpdated);
            SignalRegistry<CrownChestInventory>.Get<CrownChestInventoryUpdatedSignal>().AddListener(OnCrownChestInventoryUpdated);

            for (int i = 0; i < listTabs.Count; i++)
            {
                listTabs[i].RegisterCore();
            }
            chestController.RegisterCore();
        }

        public void UnRegisterCore()
        {
            SignalRegistry.Get<RewardInboxUpdatedSignal>().RemoveListener(RefreshView);
            SignalRegistry<FreeChestInventory>.Get<FreeChestInventoryUpdatedSignal>().RemoveListener(OnFreeChestInventoryUpdated);
            SignalRegistry<ChestInventory>.Get<ChestInventoryUpdatedSignal>().RemoveListener(OnChestInventoryUpdated);
            SignalRegistry<CrownChestInventory>.Get<CrownChestInventoryUpdatedSignal>().RemoveListener(OnCrownChestInventoryUpdated);
            SignalRegistry<RewardVO>.Get<InboxRewardCollectedSignal>().RemoveListener(OnRewardCollected);
            for (int i = 0; i < listTabs.Count; i++)
            {
                listTabs[i].UnRegisterCore();
            }
            chestController.UnRegisterCore();
        }

        public void RegisterView()
        {
            for (int i = 0; i < listTabs.Count; i++)
            {
                listTabs[i].RegisterView();
            }
            chestController.RegisterView();
        }

        public void UnRegisterView()
        {
            for (int i = 0; i < listTabs.Count; i++)
            {
                listTabs[i].UnRegisterView();
            }
            chestController.UnRegisterView();
        }

        public void InitializeViewFromCore()
        {
            chestController.InitializeViewFromCore();
            // Runs after the chest controller is initialised, so the first badge counts and chest
            // tab state match the current data.
            RefreshView();
        }

        private void OnRewardCollected(RewardVO reward)
        {
            // The InboxReward popup type makes BaseRewardDialog pick the inbox rewards title and
            // the collect sound.
            RewardContext context = new RewardContext(RewardPopupTypes.InboxReward, reward, true, null);
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.RewardDialog, context);

            // Refreshes the view so the badge counts drop after the collection.
            RefreshView();
        }

        /// <summary>
        /// One shared list prefab serves every reward type. The controller subclass T is added at
        /// runtime and decides which entries and title the list shows, and then the instance is
        /// moved under the named tab panel.
        /// </summary>
        private RewardInboxListController InstantiateListComponent<T>(string pathToParent)
        where T : RewardInboxListController
        {
            Transform parent = GetUIComponent<Transform>(pathToParent);

            GameObject prefabToInstantiate = ResourceManager.Get<GameObject>(listPrefabPath);
            GameObject instance            = Instantiate(prefabToInstantiate);

            RewardInboxListController listController = instance.AddComponent<T>();
            listController.SetParent(parent);
            return listController;
        }

        private void OnCrownChestInventoryUpdated(CrownChestInventory vo)
        {
            RefreshView();
        }

        private void OnChestInventoryUpdated(ChestInventory vo)
        {
            RefreshView();
        }

        private void OnFreeChestInventoryUpdated(FreeChestInventory vo)
        {
            RefreshView();
        }

        private void RefreshView()
        {
            UpdateNotificationTags();

            // The chest tab can be pressed only while the Rewards content gate is unlocked.
            bool chestUnlocked = ServiceRegistry.Get<ContentGateService>().IsContentUnlocked(ContentGateTypes.Rewards);
            tabButtons[0].SetEnabled(chestUnlocked);
        }

        private void UpdateNotificationTags()
        {
            RewardInboxModel rewardModel = ModelRegistry.Get<RewardInboxModel>();
            for (int i = 0; i < listTabs.Count; i++)
            {
                // Example: listTabs[4] is the rune list, so the rune inbox count goes on tag 5.
                notificationTags.SetNotificationTagNumber(i+1, rewardModel.GetInboxEntryCount(listTabs[i].RewardType));
            }
            UpdateChestTabNotificationTag();
        }

        private void UpdateChestTabNotificationTag()
        {
            ChestService chestService = ServiceRegistry.Get<ChestService>();
            // Tag 0 shows the total number of openable chests instead of an inbox count.
            notificationTags.SetNotificationTagNumber(0, chestService.GetTotalOpenableChestAmount());
        }

        public void SelectBestTab()
        {
            bool chestUnlocked = ServiceRegistry.Get<ContentGateService>().IsContentUnlocked(ContentGateTypes.Rewards); 
            // Opens the chest tab when it is unlocked, and otherwise the first list tab, which
            // holds tickets.
            SelectTab(chestUnlocked ? 0 : 1, false);
        }
    }
}
