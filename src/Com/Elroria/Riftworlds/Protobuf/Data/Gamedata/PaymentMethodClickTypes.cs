namespace Com.Elroria.Riftworlds.Protobuf.Data.Gamedata
{
    /// <summary>
    /// Where the player opened the shop from, as the server's tracking protocol names it.
    /// </summary>
    public enum PaymentMethodClickTypes
    {
        PMCT_SHOP_ICON = 0
    }
}
