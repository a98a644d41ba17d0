// Stand-in for the Nanigans ad attribution SDK: it logs each call and sends nothing.
using UnityEngine;

namespace Core.Nanigans
{
    /// <summary>
    /// Logs the calls it gets; nothing leaves the device.
    /// </summary>
    public class NanigansService : INanigansService
    {
        public void Init()
        {
            Send("init");
        }

        public void TrackAppLaunch(string deepLink)
        {
            Send("app launch " + deepLink);
        }

        public void SetUserId(string userId)
        {
            Send("user id " + userId);
        }

        public void TrackUserLogin(string userId)
        {
            Send("login " + userId);
        }

        public void TrackUserRegistration(string userId)
        {
            Send("registration " + userId);
        }

        public void TrackAddToCart(float value, string sku, double quantity)
        {
            Send("add to cart " + sku + " x" + quantity + " for " + value);
        }

        public void TrackPurchase(float value, string sku, double quantity)
        {
            Send("purchase " + sku + " x" + quantity + " for " + value);
        }

        private static void Send(string trackingEvent)
        {
            Debug.Log("Nanigans (not sent): " + trackingEvent);
        }
    }
}
