// Stand-in for the game server: one player's whole state, as the data file seeds it and the server keeps it.
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace RiftWorldsServer
{
    /// <summary>
    /// A player: account id, the device that signs in to it, profile and currencies by type (named as
    /// the client's ResourceTypes), heroes, teams, runes, gacha tickets, the in-game store, the receipts of
    /// the real-money purchases granted, the reward inbox, the chests, the quests, the points gathered in each
    /// event, the running prime offers, the rating, the tutorial progress, the stars won in the PvE battles,
    /// the PvE battle started and the PvP standing. Sections the server does not change yet
    /// are kept as they stand in Sections until a request needs them.
    /// </summary>
    public class PlayerRecord
    {
        public long Id { get; set; }

        public string DeviceId { get; set; }

        public PlayerProfile Profile { get; set; }

        public Dictionary<string, int> Currencies { get; set; }

        /// <summary>
        /// Badge counts by the client's Tags names; absent when there are none.
        /// </summary>
        public Dictionary<string, int> NotificationTags { get; set; }

        public List<HeroRecord> Heroes { get; set; }

        public List<TeamRecord> Teams { get; set; }

        public List<RuneRecord> Runes { get; set; }

        public List<TicketRecord> Tickets { get; set; }

        public InGameStoreRecord InGameStore { get; set; }

        public List<string> Receipts { get; set; }

        /// <summary>
        /// Takes a price from the player's currencies; refused, with nothing taken, when the player has
        /// less of either.
        /// </summary>
        public void Charge(int hardCurrency, int softCurrency)
        {
            int ownedHard;
            int ownedSoft;
            Currencies.TryGetValue("HardCurrency", out ownedHard);
            Currencies.TryGetValue("SoftCurrency", out ownedSoft);
            if (ownedHard < hardCurrency)
            {
                throw new RequestRefusedException("not enough hard currency: " + hardCurrency + " needed, " + ownedHard + " owned");
            }
            if (ownedSoft < softCurrency)
            {
                throw new RequestRefusedException("not enough soft currency: " + softCurrency + " needed, " + ownedSoft + " owned");
            }
            Currencies["HardCurrency"] = ownedHard - hardCurrency;
            Currencies["SoftCurrency"] = ownedSoft - softCurrency;
        }

        public List<InboxEntryRecord> Inbox { get; set; }

        public List<QuestRecord> Quests { get; set; }

        /// <summary>
        /// The chests; null until the player's chests are first read.
        /// </summary>
        public ChestsRecord Chests { get; set; }

        /// <summary>
        /// Points by event id; absent for events the player has no points in.
        /// </summary>
        public Dictionary<int, int> EventPoints { get; set; }

        /// <summary>
        /// The Prime Day offer given to the player; null when none.
        /// </summary>
        public PrimeDayRecord PrimeDay { get; set; }

        /// <summary>
        /// The Prime Time offer given to the player; null when none.
        /// </summary>
        public PrimeTimeRecord PrimeTime { get; set; }

        /// <summary>
        /// Whether the player rated the game and when they last put it off; null before either.
        /// </summary>
        public RatingRecord Rating { get; set; }

        /// <summary>
        /// The progress through the tutorials; null before the player's first.
        /// </summary>
        public TutorialRecord Tutorial { get; set; }

        /// <summary>
        /// The most stars won in each PvE battle, by battle id; absent for battles never won.
        /// </summary>
        public Dictionary<int, int> PvEStars { get; set; }

        /// <summary>
        /// The PvE battle started and not ended yet; null when none.
        /// </summary>
        public PvEBattleRecord PvEBattle { get; set; }

        /// <summary>
        /// The player's PvP standing; null before the player's first match.
        /// </summary>
        [JsonPropertyName("pvp")]
        public PvPRecord PvP { get; set; }

        [JsonExtensionData]
        public Dictionary<string, JsonElement> Sections { get; set; }
    }
}
