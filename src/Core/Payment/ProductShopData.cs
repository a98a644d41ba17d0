namespace Core.Payment
{
    /// <summary>
    /// A product as the store lists it: the store's product id and its price in the store's currency,
    /// as text.
    /// </summary>
    public class ProductShopData
    {
        public string ProductId;
        public string PriceAsString;
    }
}
