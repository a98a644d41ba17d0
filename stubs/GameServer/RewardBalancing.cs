// Stand-in for the game server: the balancing of the chests and of the runes rewards give, from the game's
// own configuration assets: the chest configuration and the rune drops.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    public partial class GameBalancing
    {
        private readonly Dictionary<int, Chest> chests = new Dictionary<int, Chest>();
        private readonly Dictionary<int, RuneDrop> runeDrops = new Dictionary<int, RuneDrop>();
        private List<UnlockPrice> unlockPrices;

        /// <summary>
        /// The chest system's settings.
        /// </summary>
        public ChestSystem Chests { get; private set; }

        public Chest GetChest(int id)
        {
            return Find(chests, id, "chest");
        }

        /// <summary>
        /// The chests that come into the slots: those of the configuration other than the free and crown chests.
        /// </summary>
        public List<int> GetSlotChestIds()
        {
            return new List<int>(chests.Keys).FindAll(id => id != Chests.FreeChestId && id != Chests.CrownChestId);
        }

        public RuneDrop GetRuneDrop(int id)
        {
            return Find(runeDrops, id, "rune drop");
        }

        /// <summary>
        /// The hard currency opening a chest with that many seconds of its unlock left costs: its price
        /// scaled by the first entry of the price table (in ascending order) whose duration percentage
        /// reaches the share of the time left, the last entry when none does, rounded; nothing once no time
        /// is left. The client shows the same price.
        /// </summary>
        public int GetChestOpenPrice(Chest chest, double remainingSeconds)
        {
            if (remainingSeconds <= 0)
            {
                return 0;
            }
            double durationPercentage = remainingSeconds * 100.0 / chest.UnlockDuration;
            UnlockPrice price = unlockPrices.Find(entry => entry.DurationPercentage >= durationPercentage) ?? unlockPrices[unlockPrices.Count - 1];
            return (int)Math.Round(chest.HardCurrencyPrice * (double)price.PricePercentage / 100.0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The primary effects (the client's RuneEffects names) a rune of a star value can have, each with
        /// what a level adds to it.
        /// </summary>
        public List<RuneEffectRecord> GetRunePrimaryEffects(int stars)
        {
            List<RuneEffectRecord> effects = new List<RuneEffectRecord>();
            foreach (KeyValuePair<(string, int), float> growth in runePrimaryGrowth)
            {
                if (growth.Key.Item2 == stars)
                {
                    effects.Add(new RuneEffectRecord { EffectType = growth.Key.Item1, EffectValue = growth.Value });
                }
            }
            return effects;
        }

        private void LoadRewards(string resourcesDirectory)
        {
            JsonElement configuration = ReadAsset(resourcesDirectory, "Configuration/ChestConfiguration");
            foreach (JsonProperty chest in configuration.GetProperty("Configurations").EnumerateObject())
            {
                chests[int.Parse(chest.Name)] = chest.Value.Deserialize<Chest>();
            }
            Chests = configuration.GetProperty("SystemConfiguration").Deserialize<ChestSystem>();
            unlockPrices = configuration.GetProperty("UnlockPriceLookUp").Deserialize<List<UnlockPrice>>();

            foreach (JsonElement drop in ReadAsset(resourcesDirectory, "Configuration/RuneDropConfigConfiguration").GetProperty("RuneDropConfigs").EnumerateArray())
            {
                runeDrops[drop.GetProperty("Id").GetInt32()] = drop.Deserialize<RuneDrop>();
            }
        }

        /// <summary>
        /// A chest: its rarity (the client's ChestRarities name), the seconds it takes to unlock, the hard
        /// currency opening it before any of that time has passed costs, and the reward it rolls.
        /// </summary>
        public class Chest
        {
            public int Id { get; set; }
            public string Rarity { get; set; }
            public int UnlockDuration { get; set; }
            public int HardCurrencyPrice { get; set; }
            public int RewardId { get; set; }
        }

        /// <summary>
        /// The player's chest slots; at most FreeChestCapacity free chests, one coming every
        /// FreeChestInterval seconds; the crown points a crown chest needs and the seconds it cools down
        /// after; the chests the free and crown chests are.
        /// </summary>
        public class ChestSystem
        {
            public int ChestSlots { get; set; }
            public int FreeChestCapacity { get; set; }
            public int FreeChestInterval { get; set; }
            public int FreeChestId { get; set; }
            public int RequiredCrownPoints { get; set; }
            public int CrownChestCooldown { get; set; }
            public int CrownChestId { get; set; }
        }

        public class UnlockPrice
        {
            public float DurationPercentage { get; set; }
            public float PricePercentage { get; set; }
        }

        /// <summary>
        /// A rune drop: the set and shape of the rune it gives and its range of stars.
        /// </summary>
        public class RuneDrop
        {
            public int RuneSetId { get; set; }
            public int RuneTypeId { get; set; }
            public int MinStars { get; set; }
            public int MaxStars { get; set; }
        }
    }
}
