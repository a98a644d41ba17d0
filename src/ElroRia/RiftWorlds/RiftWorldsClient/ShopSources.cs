namespace ElroRia.RiftWorlds.RiftWorldsClient
{
    /// <summary>
    /// Where a shortage of currency was met, for the not-enough-currency prompt (BattleSetup: the energy a
    /// battle costs).
    /// </summary>
    public enum ShopSources
    {
        Shop,
        InGameStore,
        PRIME_DAY,
        PRIME_TIME,
        PaySpin42,
        Chests,
        BattleSetup,
        Gacha
    }
}
