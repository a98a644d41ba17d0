namespace Core.Payment
{
    /// <summary>
    /// A product as the store lists it: its price in the store's currency, as text.
    /// </summary>
    public class ProductShopData
    {
        public string PriceAsString;
    }
}
