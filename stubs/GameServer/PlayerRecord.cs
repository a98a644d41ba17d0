// Stand-in for the game server: one player's whole state, as the data file seeds it and the server keeps it.
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace RiftWorldsServer
{
    /// <summary>
    /// A player: account id, the device that signs in to it, profile and currencies by type (named as
    /// the client's ResourceTypes), heroes, teams and runes. Sections the server does not change yet
    /// (chests, inbox, quests, events, PvP record) are kept as they stand in Sections until a request
    /// needs them.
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

        [JsonExtensionData]
        public Dictionary<string, JsonElement> Sections { get; set; }
    }
}
