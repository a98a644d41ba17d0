/*
 * Asks the player to confirm an in-game store purchase. InitializeViewFromCore reads the item from
 * InGameStoreConfirmationPopupContext, shows its first reward in a reward cell, and fills the
 * price and labels through the base dialog's helpers. Confirming dispatches a buy request carrying
 * the item's index and closes the popup. A rune tooltip group is built in SetupDialog and is
 * registered and unregistered together with the view listeners.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Rewards;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.MetaLoop.Shop.InGameStore
{
    public class InGameStoreBuyConfirmationPopupDialog : ShopBuyConfirmationPopupDialog
    {
        private ScrollListRewardCellView rewardCell;
        private IInGameStoreItem storeItem;
        TapAndHoldTooltipGroup<RuneVO> runeTooltipGroup;

        protected override void SetupDialog()
        {
            base.SetupDialog();
            rewardCell = GetUIComponent<ScrollListRewardCellView>("UICanvas/Background/Reward");
            // Rune tooltips load from the RuneTooltip prefab and appear above the element being
            // held.
            var config = new TooltipConfigVO
            {
                PrefabPath = "Prefabs/Tooltips/RuneTooltip",
                PositionRule = TooltipPositionRules.RelativeToElement,
                AnchoredLocation = TooltipLocations.Above
            };
            runeTooltipGroup = new TapAndHoldTooltipGroup<RuneVO>(config, false);
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            runeTooltipGroup.Register();
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            runeTooltipGroup.UnRegister();
        }
        /// <summary>
        /// Both core overrides are empty and skip the base calls, so no core signals are registered
        /// here, not even those of the base class.
        /// </summary>
        protected override void RegisterCore()
        {
        }

        protected override void UnRegisterCore()
        {
        }

        protected override void InitializeViewFromCore()
        {
            SetUserInteractionEnabled(true);
            storeItem = GetContext<InGameStoreConfirmationPopupContext>().StoreItem;
            // Only the first created reward entry is shown, so the item's reward must produce at
            // least one entry.
            var rewardListItems = RewardHelper.CreateFrom(storeItem.Reward, false);
            var rewardListItem = rewardListItems[0];
            rewardCell.UpdateView(rewardListItem);
            // Marks the cell visible; Close undoes this before the base close.
            rewardCell.OnCellViewVisibilityUpdated(true);
            // Drops tooltip elements left over from an earlier showing.
            runeTooltipGroup.ClearElements();

            UpdateButtonLabel(storeItem.ItemCost);
            UpdateLabels();
        }

        protected override void OnPressedOk()
        {
            // The request identifies the item by its Index, not by the item object.
            SignalRegistry<int>.Get<BuyInGameStoreItemRequestSignal>().Dispatch(storeItem.Index);
            Close();

        }

        public override void Close()
        {
            rewardCell.OnCellViewVisibilityUpdated(false);
            base.Close();

        }
    }
}
