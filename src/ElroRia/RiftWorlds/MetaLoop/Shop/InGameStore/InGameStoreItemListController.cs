/*
 * Shows the in-game store as a scroll list and keeps its refresh button and countdown label in
 * step with InGameStoreService. Each entry gets one of two cell prefabs, chosen by its Unlocked
 * flag, and the cell is spawned and sized from that prefab. RegisterCore subscribes to five store
 * signals. Data received, refresh complete, slot unlocked and item bought each reload the items
 * from the service through UpdateData, and a purchase also opens the rewards popup. Pressing
 * refresh either re-requests data once the timer has run out, or sends a paid refresh request
 * after an affordability check.
 */
using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Currencies;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Shop.InGameStore
{
    public class InGameStoreItemListController : ScrollListControllerWithTooltips<IInGameStoreItem>
    {
        private BaseLabel refreshTimeLabel;
        private BaseButton refreshButton;
        private BaseLabel refreshButtonLabel;
        /// <summary>
        /// Keys are prefab slots: 0 is the unlocked item cell and 1 is the locked item cell.
        /// GetPrefab depends on exactly these two keys.
        /// </summary>
        private readonly Dictionary<int, string> cellPrefabPaths = new Dictionary<int, string>();
        /// <summary>
        /// Loaded prefabs under the same keys, filled once in Awake so that cell creation and
        /// sizing do not reload resources.
        /// </summary>
        private readonly Dictionary<int, GameObject> cellPrefabs = new Dictionary<int, GameObject>();

        protected override void Awake()
        {
            cellPrefabPaths[0] = "Prefabs/MetaLoop/InGameStore/ScrollListInGameStoreItem";
            cellPrefabPaths[1] = "Prefabs/MetaLoop/InGameStore/ScrollListInGameStoreLockedItem";
            
            foreach(var cellPrefabPath in cellPrefabPaths)
            {
                cellPrefabs[cellPrefabPath.Key] = ResourceManager.Get<GameObject>(cellPrefabPath.Value);
            }
            
            // myScroller is inherited. It is looked up here together with the refresh widgets,
            // before base.Awake runs.
            myScroller = GetUIComponent<EnhancedScroller>("ScrollRect");
            refreshTimeLabel = GetUIComponent<BaseLabel>("RefreshTimeLabel");
            refreshButton = GetUIComponent<BaseButton>("RefreshButton");
            refreshButtonLabel = GetUIComponent<BaseLabel>("RefreshButton/CostText");
            
            base.Awake();
        }
        
        public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // The prefab is picked per data index, so locked and unlocked entries get different
            // view types. Both prefabs must carry a BaseInGameStoreItemView, or view is null
            // below.
            GameObject cellPrefab = GetPrefab(dataIndex);
            GameObject item = cellPrefab.Spawn();
            BaseInGameStoreItemView view = item.GetComponent<BaseInGameStoreItemView>();
            // Passing false keeps the prefab's local layout instead of its world position when it
            // moves under the scroller container.
            view.transform.SetParent(myScroller.GetContainer(), false);

            // Fills the new cell with the entry at dataIndex before the scroller gets it.
            UpdateCell(view, dataIndex, cellIndex);

            return view;
        }

        private GameObject GetPrefab(int dataIndex)
        {
            // Defaults to the locked prefab, key 1. For example, an entry with Unlocked true
            // switches to key 0, the unlocked prefab.
            var prefabIndex = 1;
            
            if (data[dataIndex].Unlocked)
            {
                prefabIndex = 0;
            }

            return cellPrefabs[prefabIndex];
        }
        
        public override float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            var cell = GetPrefab(dataIndex);
            // Width is read from the prefab rather than from a spawned instance, so sizes are
            // known before any cell exists. Locked and unlocked entries may therefore differ in
            // width.
            return cell.GetComponent<RectTransform>().sizeDelta.x;
        }

        public override void RegisterView()
        {
            base.RegisterView();
            // Paired with the removal in UnRegisterView. The same method reference must be used
            // for the removal to match.
            refreshButton.AddPressedListener(OnPressedRefresh);
        }

        public override void UnRegisterView()
        {
            base.UnRegisterView();
            refreshButton.RemovePressedListener(OnPressedRefresh);
        }

        /// <summary>
        /// Kept apart from RegisterView. It must be paired with UnRegisterCore, or the handlers
        /// stay attached to the registry signals.
        /// </summary>
        public void RegisterCore()
        {
            SignalRegistry.Get<InGameStoreDataReceivedSignal>().AddListener(OnInGameStoreDataReceived);
            SignalRegistry<float>.Get<OnTimeTillNewInGameStoreItemsAvailableUpdatedSignal>().AddListener(OnTimeTillNewInGameStoreItemsAvailableUpdated);
            SignalRegistry<int, RewardVO>.Get<BuyInGameStoreItemCompleteSignal>().AddListener(OnBuyInGameStoreItemComplete);
            SignalRegistry<int>.Get<UnlockInGameStoreSlotCompleteSignal>().AddListener(OnUnlockInGameStoreSlotComplete);
            SignalRegistry.Get<RefreshInGameStoreCompleteSignal>().AddListener(OnRefreshInGameStoreComplete);
        }

        public void UnRegisterCore()
        {
            SignalRegistry.Get<InGameStoreDataReceivedSignal>().RemoveListener(OnInGameStoreDataReceived);
            SignalRegistry<float>.Get<OnTimeTillNewInGameStoreItemsAvailableUpdatedSignal>().RemoveListener(OnTimeTillNewInGameStoreItemsAvailableUpdated);
            SignalRegistry<int, RewardVO>.Get<BuyInGameStoreItemCompleteSignal>().RemoveListener(OnBuyInGameStoreItemComplete);
            SignalRegistry<int>.Get<UnlockInGameStoreSlotCompleteSignal>().RemoveListener(OnUnlockInGameStoreSlotComplete);
            SignalRegistry.Get<RefreshInGameStoreCompleteSignal>().RemoveListener(OnRefreshInGameStoreComplete);
        }

        /// <summary>
        /// Only dispatches the request. The items arrive later through
        /// InGameStoreDataReceivedSignal, which reaches this list only after RegisterCore.
        /// </summary>
        public void RequestData()
        {
            SignalRegistry.Get<InGameStoreDataRequestSignal>().Dispatch();
        }

        /// <summary>
        /// Pulls the current items from the service. It also refreshes the button label, so the
        /// shown refresh cost follows the timer state at that moment.
        /// </summary>
        private void UpdateData()
        {
            UpdateData(Communication.ServiceRegistry.Get<InGameStoreService>().GetStoreItems());
            UpdateButtonLabel();
        }

        private void OnInGameStoreDataReceived()
        {
            UpdateData();
        }

        private void OnRefreshInGameStoreComplete()
        {
            UpdateData();
        }
        
        private void OnUnlockInGameStoreSlotComplete(int index)
        {
            UpdateData();
        }

        private void OnBuyInGameStoreItemComplete(int index, RewardVO reward)
        {
            UpdateData();
            // The list is updated first, then the reward from the signal is shown in a rewards
            // popup.
            var rewardContext = new RewardContext(RewardPopupTypes.FreeReward, reward, true, null);
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.RewardsPopup, rewardContext);
        }

        private void OnPressedRefresh()
        {
            float remainingSeconds = Communication.ServiceRegistry.Get<InGameStoreService>().SecondsTillNextRefresh;
            
            // Once the timer reaches zero or below, refresh costs nothing: it just asks for new
            // data and skips the currency check.
            if (remainingSeconds <= 0)
            {
                RequestData();
                return;
            }
            // Only reached with a positive timer, so this is always the configured RefreshHcCost.
            // Affordability is checked before any refresh request is sent.
            var refreshCosts = GetRefreshCosts(remainingSeconds);
            if (Communication.ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(refreshCosts))
            {
                SignalRegistry.Get<RefreshInGameStoreRequestSignal>().Dispatch();
            }
            else
            {
                // On failure the shortage is always reported as hard currency, whatever the cost
                // object holds.
                SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>()
                    .Dispatch(ResourceTypes.HARD_CURRENCY, ShopSources.InGameStore);
            }
        }

        /// <summary>
        /// The cost is RefreshHcCost while seconds remain, and 0 otherwise. For example, 120
        /// seconds left with RefreshHcCost 50 gives CurrencyVO(50, 0), while 0 seconds gives
        /// CurrencyVO(0, 0).
        /// </summary>
        private CostVO GetRefreshCosts(float remainingSeconds)
        {
            var refreshHardCurrencyCost =
                Communication.ServiceRegistry.Get<InGameStoreConfigurationService>().GetStoreConfiguration().RefreshHcCost;

            CostVO costVO = new CostVO
            {
                Currency = new CurrencyVO(
                    remainingSeconds > 0
                        ? refreshHardCurrencyCost
                        : 0,
                    0)
            };
            return costVO;
        }

        private void UpdateButtonLabel()
        {
            var refreshCosts = GetRefreshCosts(Communication.ServiceRegistry.Get<InGameStoreService>().SecondsTillNextRefresh);
            // Formats the current refresh cost as a hard-currency string into the localized button
            // text.
            refreshButtonLabel.SetLabel("ingamestore_button_refresh", GameDataStringsHelper.GetCostString(refreshCosts, CurrencyTypes.HARD_CURRENCY));
        }

        private void OnTimeTillNewInGameStoreItemsAvailableUpdated(float secondsTillNewData)
        {
            // The countdown label is hidden once the remaining time is zero or negative, but its
            // text is still set.
            refreshTimeLabel.SetVisible(secondsTillNewData > 0);
            refreshTimeLabel.SetLabel("ingamestore_label_refreshtime", Communication.ServiceRegistry.Get<RiftWorldsClient.Time.Services.TimeService>().FormatDuration(secondsTillNewData));

            // Positive ticks leave the button alone. Only when the timer runs out is the label
            // recomputed, so it switches to the zero cost.
            if (secondsTillNewData <= 0)
            {
                UpdateButtonLabel();
            }
        }
    }
}
