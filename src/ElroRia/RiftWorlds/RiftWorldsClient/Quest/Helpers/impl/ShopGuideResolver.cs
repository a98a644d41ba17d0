/*
 * Implements IQuestGuideResolver by opening the Shop dialog on the currency chosen at
 * construction, whatever quest Guide receives. The ResourceTypes value is kept in a readonly
 * field. Each Guide call dispatches OpenDialogSignal with DialogNames.Shop and a new
 * CurrencyTypeContext wrapping that value, which is the same context ShopService builds when the
 * player lacks a currency.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.impl
{
    /// <summary>
    /// Guides to the shop, opened on one currency's packages.
    /// </summary>
    public class ShopGuideResolver : IQuestGuideResolver
    {
        private readonly ResourceTypes currency;

        public ShopGuideResolver(ResourceTypes currency)
        {
            this.currency = currency;
        }

        public void Guide(QuestConfigurationVO quest)
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.Shop, new CurrencyTypeContext(currency));
        }
    }
}
