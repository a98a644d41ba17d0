namespace Elroria.Core.Tracking
{
    /// <summary>
    /// The shops whose loading is tracked.
    /// </summary>
    public enum ShopType
    {
        PAYMENT
    }
}
