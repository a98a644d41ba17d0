using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Model;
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
