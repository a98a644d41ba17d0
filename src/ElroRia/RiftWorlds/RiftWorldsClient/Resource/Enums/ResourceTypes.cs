namespace ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums
{
    /// <summary>
    /// The player's currencies and counters. The files spell some of them several ways; the spellings
    /// of one currency share its value. The shop casts its tab ids to this type, so soft currency (1)
    /// and hard currency (2) match the shop's soft and hard currency tabs.
    /// </summary>
    public enum ResourceTypes
    {
        SoftCurrency = 1,
        Soft = SoftCurrency,
        GoldCoins = SoftCurrency,

        HardCurrency = 2,
        HARD_CURRENCY = HardCurrency,
        HC = HardCurrency,
        Premium = HardCurrency,
        PremiumCurrency = HardCurrency,

        PvE_ENERGY = 3,
        PvP_ENERGY = 4,
        TOURNAMENT_POINTS = 5,
        shardWellCounter = 6
    }
}
