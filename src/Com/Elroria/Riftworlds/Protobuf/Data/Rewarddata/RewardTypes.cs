namespace Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata
{
    /// <summary>
    /// What a reward gives, as the server's protocol names it.
    /// </summary>
    public enum RewardTypes
    {
        SoftCurrency = 0,
        HARD_CURRENCY = 1,
        ENERGY = 2,
        PVP_ENERGY = 3,
        HERO = 4,
        Rune = 5,
        Chest = 6,
        PremiumTickets = 7
    }
}
