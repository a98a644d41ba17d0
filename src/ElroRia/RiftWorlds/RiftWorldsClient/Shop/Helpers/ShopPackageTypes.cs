namespace ElroRia.RiftWorlds.RiftWorldsClient.Shop.Helpers
{
    /// <summary>
    /// The kinds of shop package.
    /// </summary>
    public enum ShopPackageTypes
    {
        ShopPackageTypeNone,
        SoftCurrency,
        HardCurrency,
        SpecialOffers
    }
}
