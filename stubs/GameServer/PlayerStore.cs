// Stand-in for the game server: the players' state, kept in memory while the server runs.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Holds the players, seeded from the data file, and makes new ones from its new-player state. Save
    /// writes them to the state file, which a later server reads instead of the data file's players.
    /// Sessions run on their own threads: whoever reads or changes a player holds SyncRoot.
    /// </summary>
    public class PlayerStore
    {
        private readonly List<PlayerRecord> players;
        private readonly PlayerRecord newPlayer;
        private readonly string stateFile;

        public PlayerStore(SeedData seed, string stateFile)
        {
            this.stateFile = stateFile;
            Version = seed.Version;
            players = File.Exists(stateFile)
                ? JsonSerializer.Deserialize<List<PlayerRecord>>(File.ReadAllText(stateFile), SeedData.JsonOptions)
                : seed.Players;
            newPlayer = seed.NewPlayer;
            Events = seed.Events;
            SyncRoot = new object();
        }

        public object SyncRoot { get; private set; }

        public VersionRequirement Version { get; private set; }

        public List<EventRecord> Events { get; private set; }

        /// <summary>
        /// Every player; whoever reads it holds SyncRoot.
        /// </summary>
        public IList<PlayerRecord> Players
        {
            get { return players; }
        }

        /// <summary>
        /// The player that signs in with this device, made from the new-player state (with the next
        /// free id) when there is none yet.
        /// </summary>
        public PlayerRecord FindOrCreate(string deviceId, out bool created)
        {
            lock (SyncRoot)
            {
                long highestId = 1000;
                foreach (PlayerRecord player in players)
                {
                    if (player.DeviceId == deviceId)
                    {
                        created = false;
                        return player;
                    }
                    if (player.Id > highestId)
                    {
                        highestId = player.Id;
                    }
                }

                string template = JsonSerializer.Serialize(newPlayer, SeedData.JsonOptions);
                PlayerRecord record = JsonSerializer.Deserialize<PlayerRecord>(template, SeedData.JsonOptions);
                record.Id = highestId + 1;
                record.DeviceId = deviceId;
                players.Add(record);
                Save();
                created = true;
                return record;
            }
        }

        /// <summary>
        /// Writes the players' state as it stands to the state file; the caller holds SyncRoot.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(stateFile));
            File.WriteAllText(stateFile, JsonSerializer.Serialize(players, SeedData.JsonOptions));
        }
    }
}
