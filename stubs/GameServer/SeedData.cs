// Stand-in for the game server: the contents of its data file (Data/Players.json).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// The version requirement, the state a new player starts with, and the players that exist when the
    /// server starts.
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
            return data;
        }
    }
}
