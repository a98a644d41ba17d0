// Stand-in for the game server: the shop's balancing that the server's rules read, from the game's own
// configuration assets: the shop packages, the rewards, the in-game store, the real-money packages, the
// Prime Day offers and the gacha tickets.
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    public partial class GameBalancing
    {
        private readonly Dictionary<int, ShopPackage> shopPackages = new Dictionary<int, ShopPackage>();
        private readonly Dictionary<int, List<RewardPart>> rewards = new Dictionary<int, List<RewardPart>>();
        private readonly Dictionary<int, GachaTicket> gachaTickets = new Dictionary<int, GachaTicket>();

        /// <summary>
        /// The hard currency refreshing the in-game store early costs.
        /// </summary>
        public int StoreRefreshCost { get; private set; }

        /// <summary>
        /// How long the in-game store's items stay before new ones are rolled.
        /// </summary>
        public int StoreRefreshSeconds { get; private set; }

        /// <summary>
        /// The in-game store's slots, in slot order.
        /// </summary>
        public List<StoreSlot> StoreSlots { get; private set; }

        public List<PaymentPackage> PaymentPackages { get; private set; }

        public List<PrimeDay> PrimeDays { get; private set; }

        public ShopPackage GetShopPackage(int id)
        {
            return Find(shopPackages, id, "shop package");
        }

        public List<RewardPart> GetReward(int id)
        {
            return Find(rewards, id, "reward");
        }

        public GachaTicket GetGachaTicket(int id)
        {
            return Find(gachaTickets, id, "gacha ticket");
        }

        private static T Find<T>(Dictionary<int, T> table, int id, string what)
        {
            T value;
            if (!table.TryGetValue(id, out value))
            {
                throw new RequestRefusedException("no " + what + " " + id);
            }
            return value;
        }

        private void LoadShop(string resourcesDirectory)
        {
            foreach (JsonElement package in ReadAsset(resourcesDirectory, "Configuration/ShopConfiguration").GetProperty("ShopPackages").EnumerateArray())
            {
                ShopPackage shopPackage = package.Deserialize<ShopPackage>();
                shopPackages[shopPackage.Id] = shopPackage;
            }
            foreach (JsonElement reward in ReadAsset(resourcesDirectory, "Configuration/RewardConfiguration").GetProperty("RewardConfigurations").EnumerateArray())
            {
                rewards[reward.GetProperty("Id").GetInt32()] = reward.GetProperty("Rewards").Deserialize<List<RewardPart>>();
            }

            JsonElement store = ReadAsset(resourcesDirectory, "Configuration/InGameStoreConfiguration");
            StoreRefreshCost = store.GetProperty("StoreConfiguration").GetProperty("RefreshHcCost").GetInt32();
            StoreRefreshSeconds = store.GetProperty("StoreConfiguration").GetProperty("RefreshSeconds").GetInt32();
            StoreSlots = store.GetProperty("SlotConfigurations").Deserialize<List<StoreSlot>>();
            StoreSlots.Sort((a, b) => a.Slot.CompareTo(b.Slot));

            PaymentPackages = ReadAsset(resourcesDirectory, "Configuration/PaymentConfiguration").GetProperty("PaymentData").Deserialize<List<PaymentPackage>>();
            PrimeDays = ReadAsset(resourcesDirectory, "Configuration/PrimeDayConfiguration").GetProperty("Configurations").Deserialize<List<PrimeDay>>();

            foreach (JsonElement ticket in ReadAsset(resourcesDirectory, "Configuration/GachaConfiguration").GetProperty("GachaTickets").EnumerateArray())
            {
                GachaTicket gachaTicket = ticket.Deserialize<GachaTicket>();
                gachaTickets[gachaTicket.Id] = gachaTicket;
            }
        }

        /// <summary>
        /// A shop package: its price in hard and soft currency and the reward it grants.
        /// </summary>
        public class ShopPackage
        {
            public int Id { get; set; }
            public int HardCurrencyCost { get; set; }
            public int SoftCurrencyCost { get; set; }
            public int RewardId { get; set; }
        }

        /// <summary>
        /// A part of a reward: its type (the client's RewardTypes name), the item it names and the range
        /// its amount is rolled from.
        /// </summary>
        public class RewardPart
        {
            public string Type { get; set; }
            public int ItemId { get; set; }
            public int Min { get; set; }
            public int Max { get; set; }
        }

        /// <summary>
        /// An in-game store slot: what unlocking it costs in hard currency (none: unlocked from the start)
        /// and the items it rolls from.
        /// </summary>
        public class StoreSlot
        {
            public int Slot { get; set; }
            public int UnlockHardCurrencyCost { get; set; }
            public List<StoreItem> Items { get; set; }
        }

        /// <summary>
        /// An item the in-game store sells: the reward and its price.
        /// </summary>
        public class StoreItem
        {
            public int RewardId { get; set; }
            public int HardCurrencyCost { get; set; }
            public int SoftCurrencyCost { get; set; }
        }

        /// <summary>
        /// A real-money package: the game's product id, the store's product id and the hard currency it
        /// gives.
        /// </summary>
        public class PaymentPackage
        {
            public string Tag { get; set; }
            public string StoreId { get; set; }
            public int HardCurrency { get; set; }
        }

        /// <summary>
        /// A Prime Day offer: each RequiredHardCurrencyAmount of hard currency bought during it gives the
        /// reward RewardId, at most MaximalBuyAmount times.
        /// </summary>
        public class PrimeDay
        {
            public int Id { get; set; }
            public int RewardId { get; set; }
            public int RequiredHardCurrencyAmount { get; set; }
            public int MaximalBuyAmount { get; set; }
        }

        /// <summary>
        /// A gacha ticket: the star range of its heroes, the soft currency a summoning costs besides the
        /// ticket, and the weights of the hero rarities it rolls from.
        /// </summary>
        public class GachaTicket
        {
            public int Id { get; set; }
            public int MinStars { get; set; }
            public int MaxStars { get; set; }
            public int SoftCurrencyCost { get; set; }
            public Dictionary<string, int> HeroRarityWeights { get; set; }
        }
    }
}
