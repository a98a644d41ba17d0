// Stand-in for the game server: the PvE balancing that the server's rules read, from the game's own
// configuration assets: the battles, the adventure's worlds and zones, the daily dungeon's zones and the
// player levels.
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    public partial class GameBalancing
    {
        private readonly Dictionary<int, PvEBattle> pveBattles = new Dictionary<int, PvEBattle>();
        private readonly Dictionary<int, PlayerLevel> playerLevels = new Dictionary<int, PlayerLevel>();

        /// <summary>
        /// The adventure's zones, world by world in the order the player reaches them, each world's
        /// easiest first; a zone is its battle ids in the order they are played.
        /// </summary>
        public List<List<List<int>>> AdventureWorlds { get; private set; }

        /// <summary>
        /// The daily dungeon's zones by id, each its battle ids in the order they are played.
        /// </summary>
        public SortedDictionary<int, List<int>> DungeonZones { get; private set; }

        public PvEBattle GetPvEBattle(int battleId)
        {
            return Find(pveBattles, battleId, "battle");
        }

        /// <summary>
        /// The XP it takes to go from a level to the next, and the reward for reaching it; null past
        /// the last level.
        /// </summary>
        public PlayerLevel GetPlayerLevel(int level)
        {
            PlayerLevel playerLevel;
            playerLevels.TryGetValue(level, out playerLevel);
            return playerLevel;
        }

        private void LoadPvE(string resourcesDirectory)
        {
            foreach (JsonElement battle in ReadAsset(resourcesDirectory, "Configuration/Battle/BattleConfiguration").GetProperty("Battles").EnumerateArray())
            {
                pveBattles[battle.GetProperty("Id").GetInt32()] = new PvEBattle
                {
                    RequiredEnergy = battle.GetProperty("RequiredEnergy").GetInt32(),
                    RewardId = battle.GetProperty("RewardId").GetInt32(),
                    PlayerXp = battle.GetProperty("PlayerXp").GetInt32(),
                    HeroXp = battle.GetProperty("HeroXp").GetInt32()
                };
            }

            string[] difficulties = { "Easy", "Normal", "Hard" };
            List<JsonElement> zones = new List<JsonElement>(ReadAsset(resourcesDirectory, "Configuration/BattleBalancing/ZoneConfiguration").GetProperty("Zones").EnumerateArray());
            AdventureWorlds = new List<List<List<int>>>();
            foreach (JsonElement world in ReadAsset(resourcesDirectory, "Configuration/PvE/PvEConfiguration").GetProperty("Worlds").EnumerateArray())
            {
                string worldName = world.GetProperty("World").GetString();
                List<List<int>> worldZones = new List<List<int>>();
                foreach (string difficulty in difficulties)
                {
                    JsonElement zone = zones.Find(z => z.GetProperty("GameMode").GetString() == "PvE" && z.GetProperty("World").GetString() == worldName && z.GetProperty("Difficulty").GetString() == difficulty);
                    if (zone.ValueKind == JsonValueKind.Object)
                    {
                        worldZones.Add(BattleIds(zone));
                    }
                }
                AdventureWorlds.Add(worldZones);
            }
            DungeonZones = new SortedDictionary<int, List<int>>();
            foreach (JsonElement zone in zones.FindAll(z => z.GetProperty("GameMode").GetString() == "Dungeon"))
            {
                DungeonZones[zone.GetProperty("Id").GetInt32()] = BattleIds(zone);
            }

            foreach (JsonElement level in ReadAsset(resourcesDirectory, "Configuration/PlayerProgressionConfiguration").GetProperty("Levels").EnumerateArray())
            {
                playerLevels[level.GetProperty("Level").GetInt32()] = new PlayerLevel
                {
                    XpForNextLevel = level.GetProperty("XpForNextLevel").GetInt32(),
                    RewardId = level.GetProperty("RewardId").GetInt32()
                };
            }
        }

        private static List<int> BattleIds(JsonElement zone)
        {
            List<int> battleIds = new List<int>();
            foreach (JsonElement battleId in zone.GetProperty("BattleIds").EnumerateArray())
            {
                battleIds.Add(battleId.GetInt32());
            }
            return battleIds;
        }

        /// <summary>
        /// A PvE battle: the energy starting it costs, the reward a win gives and the XP a win gives the
        /// player and each hero of the team.
        /// </summary>
        public class PvEBattle
        {
            public int RequiredEnergy { get; set; }
            public int RewardId { get; set; }
            public int PlayerXp { get; set; }
            public int HeroXp { get; set; }
        }

        public class PlayerLevel
        {
            public int XpForNextLevel { get; set; }
            public int RewardId { get; set; }
        }
    }
}
