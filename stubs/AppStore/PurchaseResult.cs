// Stand-in for the device's app store: the answer to a purchase.
namespace AppStore
{
    /// <summary>
    /// How a purchase ended: paid, with the store's receipt, or not, with the reason.
    /// </summary>
    public class PurchaseResult
    {
        public bool Paid;
        public string Receipt;
        public string Error;
    }
}
