using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services
{
    /// <summary>
    /// What the player can buy. From its creation on, a ShowNotEnoughCurrencySignal opens a message box
    /// that tells the player the currency is short.
    /// </summary>
    public class ShopService
    {
        public ShopService()
        {
            SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>().AddListener(ShowNotEnoughCurrency);
        }

        /// <summary>
        /// Whether the player holds at least the price in both currencies.
        /// </summary>
        public bool CanCurrentPlayerAffordPurchase(CostVO cost)
        {
            ResourceService resources = ServiceRegistry.Get<ResourceService>();
            return resources.GetResourceByType(ResourceTypes.HardCurrency).Amount >= cost.Currency.HardCurrencyAmount
                && resources.GetResourceByType(ResourceTypes.SoftCurrency).Amount >= cost.Currency.SoftCurrencyAmount;
        }

        private static void ShowNotEnoughCurrency(ResourceTypes currency, ShopSources source)
        {
            MessageBoxContext message = new MessageBoxContext(MessageBoxTypes.OK, MessageBoxAppearances.Red, "messagebox_title_notenoughcurrency", "messagebox_notenoughcurrency_" + currency);
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.MessageBox, message);
        }
    }
}
