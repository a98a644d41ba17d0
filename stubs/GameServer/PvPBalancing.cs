// Stand-in for the game server: the PvP balancing that the server's rules read, from the game's own
// configuration assets: the PvP settings, the leagues and the level PvP opens at.
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    public partial class GameBalancing
    {
        /// <summary>
        /// The PvP energy a match costs, the points a win gains and a loss costs, and how far from a
        /// player's points an opponent may be.
        /// </summary>
        public int PvPRequiredEnergy { get; private set; }

        public int PvPPointsForWin { get; private set; }

        public int PvPPointsForLoss { get; private set; }

        public int PvPMatchmakingRange { get; private set; }

        /// <summary>
        /// The player level PvP opens at (its content gate).
        /// </summary>
        public int PvPUnlockLevel { get; private set; }

        /// <summary>
        /// The leagues by name with the points each takes, from the lowest up.
        /// </summary>
        public List<KeyValuePair<string, int>> PvPLeagues { get; private set; }

        private void LoadPvP(string resourcesDirectory)
        {
            JsonElement pvp = ReadAsset(resourcesDirectory, "Configuration/PvP/PvPConfiguration");
            JsonElement configuration = pvp.GetProperty("Configuration");
            PvPRequiredEnergy = configuration.GetProperty("RequiredEnergy").GetInt32();
            PvPPointsForWin = configuration.GetProperty("PointsForWin").GetInt32();
            PvPPointsForLoss = configuration.GetProperty("PointsForLoss").GetInt32();
            PvPMatchmakingRange = configuration.GetProperty("MatchmakingRange").GetInt32();
            PvPLeagues = new List<KeyValuePair<string, int>>();
            foreach (JsonProperty league in pvp.GetProperty("LeagueConfigurations").EnumerateObject())
            {
                PvPLeagues.Add(new KeyValuePair<string, int>(league.Name, league.Value.GetProperty("RequiredPoints").GetInt32()));
            }
            PvPLeagues.Sort((a, b) => a.Value.CompareTo(b.Value));

            foreach (JsonElement gate in ReadAsset(resourcesDirectory, "Configuration/ContentGateConfiguration").GetProperty("ConfigEntries").EnumerateArray())
            {
                if (gate.GetProperty("Type").GetString() == "PVP")
                {
                    PvPUnlockLevel = gate.GetProperty("UnlockLevel").GetInt32();
                }
            }
        }
    }
}
