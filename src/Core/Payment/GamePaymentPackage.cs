namespace Core.Payment
{
    /// <summary>
    /// A real-money package as the store offers it: the product's id, the hard currency it gives (with
    /// any bonus) and without bonus, and the store's listing.
    /// </summary>
    public class GamePaymentPackage : IGamePaymentPackage
    {
        public string ProductIdentifier { get; set; }
        public int HardCurrency;
        public int HardCurrencyOriginal;
        public ProductShopData ShopData;
    }
}
