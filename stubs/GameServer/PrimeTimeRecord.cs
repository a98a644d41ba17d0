// Stand-in for the game server: a player's Prime Time offer as the server keeps it.
namespace RiftWorldsServer
{
    /// <summary>
    /// A Prime Time offer: when it ends (Unix seconds), the bonus in percent it gives on hard currency
    /// bought, and whether its popup has been shown.
    /// </summary>
    public class PrimeTimeRecord
    {
        public long EndTime { get; set; }

        public int Bonus { get; set; }

        public bool PopupDisplayed { get; set; }

        /// <summary>
        /// The hard currency bought at a time: the amount with the bonus while the offer runs.
        /// </summary>
        public int WithBonus(int hardCurrency, long now)
        {
            return now < EndTime ? hardCurrency + hardCurrency * Bonus / 100 : hardCurrency;
        }
    }
}
