/*
 * Displays one locked store slot and starts its unlock. Its price is the item's SlotUnlockCost. A
 * press first checks with InGameStoreService whether the slot may be unlocked, then whether the
 * player can afford it. It then asks for confirmation in a yes/no message box, and only a
 * confirmed answer dispatches UnlockInGameStoreSlotRequestSignal with the slot's index. If
 * unlocking is not allowed, a plain popup is shown instead.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Helper;
using Core.Localization;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using System;
using System.Linq;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.Signals;

namespace ElroRia.RiftWorlds.MetaLoop.Shop.InGameStore
{
    public class InGameStoreLockedItemView : BaseInGameStoreItemView
    {
        private BaseLabel unlockLevelLabel;

        protected override void Awake()
        {
            base.Awake();
            unlockLevelLabel = GetUIComponent<BaseLabel>("Background/UnlockLevelLabel");
        }

        public override void UpdateView(IInGameStoreItem storeItem)
        {
            base.UpdateView(storeItem);
            // The unlock level label is cleared on every update and never filled here.
            unlockLevelLabel.SetLabel(string.Empty);
        }

        protected override CostVO GetCost()
        {
            return storeItem.SlotUnlockCost;
        }

        protected override void OnPressedButton()
        {
            // The unlock check comes before the affordability check. A slot that may not be
            // unlocked yet shows the error popup even when the player also lacks currency.
            if (Communication.ServiceRegistry.Get<InGameStoreService>().CanUnlockItem(storeItem))
            {
                if (Communication.ServiceRegistry.Get<InGameStoreService>().CanAffordSlotUnlocking(storeItem))
                {
                    AskForConfirmation();
                }
                else
                {
                    SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>()
                        .Dispatch(storeItem.UnlockSlotResourceType, ShopSources.InGameStore);
                }
            }
            else
            {
                // Built from the title and text strings below and shown through ShowPopupSignal,
                // not as a message box with a callback.
                var popupDataVO = new PopupDataVO();
                popupDataVO.Title = "ingamestore_unlock_slot_popup_title";
                popupDataVO.Text = "error_UnlockPreviousSlotsFirst";
                
                SignalRegistry<PopupDataVO>.Get<ShowPopupSignal>().Dispatch(popupDataVO);
            }
        }

        protected void AskForConfirmation()
        {
            // The slot unlock cost is formatted and inserted into the localized message text.
            var refreshTimerCost = GameDataStringsHelper.GetCostString(storeItem.SlotUnlockCost);
            
            var prompt = new MessageBoxContext(MessageBoxTypes.YesNo, MessageBoxAppearances.NoImage, "ingamestore_unlock_slot_popup_title", Localize.Text("ingamestore_unlock_slot_popup_message", refreshTimerCost), (messageBoxResultContext) =>
            {
                // Only an Ok result sends the request; any other result closes the box without
                // effect.
                if (messageBoxResultContext.ResultActionType == MessageBoxResultActionTypes.Ok)
                {
                    // The lambda reads storeItem when the answer arrives, not when the box is
                    // created, so it sends the index of the item this view holds at that time.
                    SignalRegistry<int>.Get<UnlockInGameStoreSlotRequestSignal>().Dispatch(storeItem.Index);
                }
            });
            
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.MessageBox, prompt);
        }
    }
}
