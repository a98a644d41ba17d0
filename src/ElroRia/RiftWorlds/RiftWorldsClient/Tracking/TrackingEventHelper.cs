using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using Elroria.Core.Tracking;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tracking
{
    /// <summary>
    /// The game's tracking events. Nothing is sent from this build: each event is logged.
    /// </summary>
    public static class TrackingEventHelper
    {
        public static void TrackGamePaymentShopClick(PaymentMethodClickTypes clickType, StoreType storeType)
        {
            Track("game_payment_shop_click", clickType + ", " + storeType);
        }

        public static void TrackGamePaymentShopClick(GamePaymentShopClickPosition clickPosition, StoreType storeType)
        {
            Track("game_payment_shop_click", clickPosition + ", " + storeType);
        }

        /// <summary>
        /// A click from a shop source (ShopSources value), such as a prime offer's buy button.
        /// </summary>
        public static void TrackGamePaymentShopClick(int shopSource, StoreType storeType)
        {
            Track("game_payment_shop_click", "source " + shopSource + ", " + storeType);
        }

        /// <summary>
        /// What the player did in a dialog (action) in a state of it, and where the dialog was opened.
        /// </summary>
        public static void TrackDialogEvent(string state, string dialog, string source, string action)
        {
            Track("dialog", dialog + ", " + state + ", " + source + ", " + action);
        }

        public static void TrackFeedBackEvent(string feedback)
        {
            Track("feedback", feedback);
        }

        public static void TrackTutorialStart(TutorialGroups group)
        {
            Track("tutorial_start", group.ToString());
        }

        public static void TrackShopClick(string tab)
        {
            Track("shop_click", tab);
        }

        public static void TrackShopLoaded(ShopType shopType, StoreType storeType)
        {
            Track("shop_loaded", shopType + ", " + storeType);
        }

        public static void TrackPaymentCheckOut()
        {
            Track("payment_checkout", "");
        }

        private static void Track(string eventName, string values)
        {
            Log.Info(LogCategory.TRACKING, "Tracking " + eventName + ": " + values);
        }
    }
}
