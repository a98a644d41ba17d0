// Stand-in for the game server: the contents of its data file (Data/Players.json).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// The version requirement, the state a new player starts with, the players that exist when the
    /// server starts, and the timed events.
    /// </summary>
    public class SeedData
    {
        public static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true
        };

        public VersionRequirement Version { get; set; }

        public PlayerRecord NewPlayer { get; set; }

        public List<PlayerRecord> Players { get; set; }

        /// <summary>
        /// The timed events, the same for every player.
        /// </summary>
        public List<EventRecord> Events { get; set; }

        public static SeedData Load(string path)
        {
            SeedData data = JsonSerializer.Deserialize<SeedData>(File.ReadAllText(path), JsonOptions);
            if (data.Version == null || data.NewPlayer == null)
            {
                throw new InvalidDataException(path + " needs a \"version\" and a \"newPlayer\".");
            }
            if (data.Players == null)
            {
                data.Players = new List<PlayerRecord>();
            }
            if (data.Events == null)
            {
                data.Events = new List<EventRecord>();
            }
            return data;
        }
    }
}
