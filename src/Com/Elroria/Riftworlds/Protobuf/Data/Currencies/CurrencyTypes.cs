namespace Com.Elroria.Riftworlds.Protobuf.Data.Currencies
{
    /// <summary>
    /// The currencies a price is in, as the server's protocol names them.
    /// </summary>
    public enum CurrencyTypes
    {
        SOFT_CURRENCY = 0,
        HARD_CURRENCY = 1
    }
}
