/*
 * Buys shop packages and prompts for missing currency, driven by signals it subscribes to in its
 * constructor. A package id on BuyShopPackageSignal is priced from ShopConfigurationService and
 * checked against ResourceService balances. It is then either redirected to
 * ShowNotEnoughCurrencySignal or sent to the server as a buyShopPackage request. The answer
 * refreshes currencies and gacha tickets before the purchase signal and confirmation popup fire.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Shop;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.Services.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services
{
    /// <summary>
    /// What the player can buy. From its creation on it sells the shop packages BuyShopPackageSignal
    /// asks for: one the player can afford goes to the server, which charges its price and grants its
    /// reward, and ShopPackagePurchasedSignal is raised and the purchase confirmed; one the player can't
    /// afford raises ShowNotEnoughCurrencySignal, which this service answers with a message box that
    /// offers the shop's tab of the missing currency.
    /// </summary>
    public class ShopService
    {
        public ShopService()
        {
            // Purchases are handled only once a ShopService has been created, and this class never
            // removes these listeners.
            SignalRegistry<int>.Get<BuyShopPackageSignal>().AddListener(BuyShopPackage);
            SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>().AddListener(ShowNotEnoughCurrency);
        }

        /// <summary>
        /// Whether the player holds at least the price in both currencies.
        /// </summary>
        public bool CanCurrentPlayerAffordPurchase(CostVO cost)
        {
            ResourceService resources = ServiceRegistry.Get<ResourceService>();
            // Both currencies must cover the price, and an exact match passes. For example,
            // holding 50 HC and 100 SC against a price of 40 HC and 120 SC fails on soft currency.
            return resources.GetResourceByType(ResourceTypes.HardCurrency).Amount >= cost.Currency.HardCurrencyAmount
                && resources.GetResourceByType(ResourceTypes.SoftCurrency).Amount >= cost.Currency.SoftCurrencyAmount;
        }

        private void BuyShopPackage(int packageId)
        {
            ShopPackageConfigurationVO package = ServiceRegistry.Get<ShopConfigurationService>().GetPackageById(packageId);
            // CurrencyVO takes hard currency first and soft second, matching how the affordability
            // check reads it.
            CostVO cost = new CostVO { Currency = new CurrencyVO(package.HardCurrencyCost, package.SoftCurrencyCost) };
            if (!CanCurrentPlayerAffordPurchase(cost))
            {
                // Hard currency is checked first. If both currencies are short, the prompt names
                // HardCurrency; SoftCurrency is named only when hard currency suffices.
                ResourceTypes missing = ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.HardCurrency).Amount < package.HardCurrencyCost
                    ? ResourceTypes.HardCurrency
                    : ResourceTypes.SoftCurrency;
                SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>().Dispatch(missing, ShopSources.Shop);
                return;
            }

            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            Dictionary<string, object> request = new Dictionary<string, object> { { "packageId", packageId } };
            // Nothing is deducted on the client beforehand. Balances and tickets change only when
            // this callback reads the server's answer.
            client.Request("buyShopPackage", request, answer =>
            {
                // Currencies and tickets are refreshed before the signals below fire, so their
                // listeners see the balances after the purchase.
                client.ReadCurrencies(answer.GetProperty("currencies"));
                ServiceRegistry.Get<GachaService>().SetTickets(RiftWorldsClientService.Read<List<TicketVO>>(answer.GetProperty("tickets")));
                RewardConfigurationVO reward = ServiceRegistry.Get<RewardConfigurationService>().GetRewardById(package.RewardId);
                // The reward is found by the package's RewardId and sent together with the package
                // id.
                SignalRegistry<int, RewardConfigurationVO>.Get<ShopPackagePurchasedSignal>().Dispatch(packageId, reward);
                SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.ShopRedeemConfirmationPopupDialog, new ShopPackageTransitionContext(package));
            });
        }

        /// <summary>
        /// Opens a yes/no message box without an image, whose title and message are localization
        /// keys. The captured type decides which currency tab the Shop opens on.
        /// </summary>
        private void ShowNotEnoughCurrency(ResourceTypes type, ShopSources source)
        {
            MessageBoxContext prompt = new MessageBoxContext(MessageBoxTypes.YesNo, MessageBoxAppearances.NoImage, "shop_popup_notenoughcurrency_title", "shop_popup_notenoughcurrency_message", result =>
            {
                // Only Ok, which has the same value as BOX_OK, opens the shop; any other result
                // does nothing here.
                if (result.ResultActionType == MessageBoxResultActionTypes.Ok)
                {
                    SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.Shop, new CurrencyTypeContext(type));
                }
            });
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.MessageBox, prompt);
        }
    }
}
