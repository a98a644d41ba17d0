// Stand-in for the game server: a player's Prime Day offer as the server keeps it.
namespace RiftWorldsServer
{
    /// <summary>
    /// A Prime Day offer: its configuration (the game's PrimeDayConfiguration), when it ends (Unix
    /// seconds), the hard currency bought and the rewards received during it, and whether its popup
    /// has been shown.
    /// </summary>
    public class PrimeDayRecord
    {
        public int ConfigId { get; set; }

        public long EndTime { get; set; }

        public int BoughtHardCurrency { get; set; }

        public int ReceivedCount { get; set; }

        public bool PopupDisplayed { get; set; }

        /// <summary>
        /// Counts the hard currency bought at a time while the offer runs; answers how many of its rewards
        /// that reaches: one for each required amount bought, the amount it took leaving the count, up to
        /// the offer's most.
        /// </summary>
        public int AddBought(int hardCurrency, GameBalancing.PrimeDay offer, long now)
        {
            if (now >= EndTime)
            {
                return 0;
            }
            BoughtHardCurrency += hardCurrency;
            int reached = 0;
            while (BoughtHardCurrency >= offer.RequiredHardCurrencyAmount && ReceivedCount < offer.MaximalBuyAmount)
            {
                BoughtHardCurrency -= offer.RequiredHardCurrencyAmount;
                ReceivedCount++;
                reached++;
            }
            return reached;
        }
    }
}
