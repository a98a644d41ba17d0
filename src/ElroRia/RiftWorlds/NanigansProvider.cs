/*
 * Wraps INanigansService behind INanigansProvider, forwarding app launch, login, registration,
 * cart and purchase events. Initialize installs the module and defers fetching and initializing
 * the service to the ready callback. Tracking calls therefore work only after that callback has
 * run; before it, the service field is null.
 */
using Core;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking.External;
using  ElroRia.RiftWorlds.GeneralUtilities.Logging;
using Core.Nanigans;

namespace ElroRia.RiftWorlds
{
    public class NanigansProvider : ExternalService, INanigansProvider
    {

        private INanigansService nanigansService;

        public NanigansProvider()
        {
        }

        /// <summary>
        /// Declared with new to hide the base member; it becomes true in OnModuleReady.
        /// </summary>
        public new bool IsInitialized
        {
            get;
            private set;
        }

        public void Initialize()
        {
            Modularity.InstallModule<CoreNanigansModule>();
            Modularity.AddOnReadyCallback(OnModuleReady);
        }

        public void TrackAppLaunch()
        {
            Log.Info(LogCategory.TRACKING, 3, "Nanigans TrackAppLaunch");
            // This overload logs and sends an empty deep link, while the string overload sends the
            // given link without logging.
            nanigansService.TrackAppLaunch(string.Empty);
        }

        public void SetUserId(string userId)
        {
            Log.Info(LogCategory.TRACKING, 3, "Nanigans SetUserId: " + userId);
            nanigansService.SetUserId(userId);
        }

        public void TrackAppLaunch(string deepLink)
        {
            nanigansService.TrackAppLaunch(deepLink);
        }

        public void TrackUserLogin(string userId)
        {
            Log.Info(LogCategory.TRACKING, 3, "Nanigans TrackUserLogin: " + userId);
            nanigansService.TrackUserLogin(userId);
        }

        public void TrackUserRegistration(string userId)
        {
            nanigansService.TrackUserRegistration(userId);
        }

        public void TrackAddToCart(float value, string sku, double quantity)
        {
            nanigansService.TrackAddToCart(value, sku, quantity);
        }

        public void TrackPurchase(float value, string sku, double quantity)
        {
            nanigansService.TrackPurchase(value, sku, quantity);
        }

        private void OnModuleReady()
        {
            // IsInitialized turns true before the service is fetched and its Init is called.
            IsInitialized = true;
            nanigansService = Modularity.GetService<INanigansService>();
            nanigansService.Init();
        }
    }
}
