/*
 * Displays and buys one unlocked store slot. UpdateView shows the first reward entry's cell and
 * description, and shows either the sold label or the buy button. The price comes from the item's
 * ItemCost. On press, if InGameStoreService says the player can afford the item, a confirmation
 * popup opens for it; otherwise the not-enough-currency flow starts for the item's cost resource
 * type.
 */
using Core.Localization;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Rewards;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Shop.InGameStore
{
    public class InGameStoreItemView : BaseInGameStoreItemView
    {
        private BaseLabel titleLabel;
        private ScrollListRewardCellView rewardCell;

        private BaseLabel soldLabel;

        protected override void Awake()
        {
            // The base class is initialised first, then this view's own child widgets are found by
            // path.
            base.Awake();

            titleLabel = GetUIComponent<BaseLabel>("Background/Label");
            rewardCell = GetUIComponent<ScrollListRewardCellView>("Background/Reward");
            soldLabel = GetUIComponent<BaseLabel>("Background/SoldLabel");
        }

        public override void UpdateView(IInGameStoreItem storeItem)
        {
            base.UpdateView(storeItem);

            // Only the first created reward entry is shown. If none is created, the reward cell
            // and title keep whatever they showed before.
            var rewardListItems = RewardHelper.CreateFrom(storeItem.Reward, false);
            if (rewardListItems.Count > 0)
            {
                var rewardItem = rewardListItems[0];
                rewardCell.UpdateView(rewardItem);
                titleLabel.SetLabel(rewardItem.GetLocalizedDescription());
            }

            // Sold and buy button are mutually exclusive, so a sold item cannot be pressed again
            // from this cell.
            soldLabel.SetVisible(storeItem.Sold);
            buyButton.SetVisible(!storeItem.Sold);
        }

        protected override CostVO GetCost()
        {
            // storeItem is the inherited field. This view prices by the item cost, whereas the
            // locked view uses the slot unlock cost.
            return storeItem.ItemCost;
        }

        protected override void OnPressedButton()
        {
            if (Communication.ServiceRegistry.Get<InGameStoreService>().CanAffordItem(storeItem))
            {
                // The confirmation popup receives the item itself, not its index.
                var inGameStoreConfirmationPopupContext = new InGameStoreConfirmationPopupContext(storeItem);
                SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.IngameStoreConfirmationPopup,
                    inGameStoreConfirmationPopupContext);
            }
            else
            {
                // Passes the item's own cost resource type, so the shortage prompt matches the
                // currency actually needed.
                SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>()
                    .Dispatch(storeItem.ItemCostResourceType, ShopSources.InGameStore);
            }
        }

        public override void OnCellViewVisibilityUpdated(bool visible)
        {
            // Forwards visibility changes to the embedded reward cell, which has its own handling.
            rewardCell.OnCellViewVisibilityUpdated(visible);
        }
    }
}
