/*
 * Interface for the attribution SDK's calls: an Init call, the app launch with its deep link, the
 * user id, login and registration by user id, and cart and purchase events that each carry a
 * value, a sku and a quantity.
 */
namespace Core.Nanigans
{
    /// <summary>
    /// The Nanigans ad attribution SDK's calls.
    /// </summary>
    public interface INanigansService
    {
        void Init();

        void TrackAppLaunch(string deepLink);

        void SetUserId(string userId);

        void TrackUserLogin(string userId);

        void TrackUserRegistration(string userId);

        void TrackAddToCart(float value, string sku, double quantity);

        void TrackPurchase(float value, string sku, double quantity);
    }
}
