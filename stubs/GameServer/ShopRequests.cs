// Stand-in for the game server: the requests of the shop and its in-game store.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Sells shop packages and runs the in-game store on the signed-in player's state, by the game's shop
    /// balancing. The store's slots are rolled from their configured items when the store is first asked
    /// for and again once its refresh time has come, or earlier for hard currency; a slot's item is sold
    /// once per roll, and locked slots are unlocked in order. The caller holds the store's SyncRoot.
    /// </summary>
    public class ShopRequests
    {
        private readonly GameBalancing balancing;
        private readonly Random random;

        public ShopRequests(GameBalancing balancing, Random random)
        {
            this.balancing = balancing;
            this.random = random;
        }

        /// <summary>
        /// Charges a package's price and grants its reward; the quests count the purchase.
        /// </summary>
        public object BuyPackage(PlayerRecord player, JsonElement data)
        {
            GameBalancing.ShopPackage package = balancing.GetShopPackage(data.GetProperty("packageId").GetInt32());
            List<GameBalancing.RewardPart> reward = balancing.GetReward(package.RewardId);
            player.Charge(package.HardCurrencyCost, package.SoftCurrencyCost);
            List<RewardPartRecord> granted = PlayerRewards.Grant(player, reward, balancing, random);
            QuestRequests.Count(player, balancing, "BUY_X_PACK_MAX", 1);
            return new Dictionary<string, object>
            {
                { "reward", granted },
                { "currencies", player.Currencies },
                { "tickets", Tickets(player) }
            };
        }

        /// <summary>
        /// The store, rolled anew when its time has come; its items count as seen.
        /// </summary>
        public object GetStore(PlayerRecord player)
        {
            InGameStoreRecord store = Store(player);
            if (store.Slots == null || Now() >= store.RefreshTime)
            {
                Roll(store);
            }
            store.NewItemsAvailable = false;
            return StoreAnswer(player, null);
        }

        public object BuyStoreItem(PlayerRecord player, JsonElement data)
        {
            StoreSlotRecord slot = FindSlot(player, data.GetProperty("index").GetInt32());
            if (!slot.Unlocked || slot.Sold)
            {
                throw new RequestRefusedException("slot " + slot.Index + " has no item for sale");
            }
            GameBalancing.StoreItem item = Configuration(slot).Items[slot.Item];
            List<GameBalancing.RewardPart> reward = balancing.GetReward(item.RewardId);
            player.Charge(item.HardCurrencyCost, item.SoftCurrencyCost);
            List<RewardPartRecord> granted = PlayerRewards.Grant(player, reward, balancing, random);
            slot.Sold = true;
            return StoreAnswer(player, granted);
        }

        public object UnlockStoreSlot(PlayerRecord player, JsonElement data)
        {
            StoreSlotRecord slot = FindSlot(player, data.GetProperty("index").GetInt32());
            if (slot.Unlocked || player.InGameStore.Slots.Exists(s => s.Index < slot.Index && !s.Unlocked))
            {
                throw new RequestRefusedException("slot " + slot.Index + " can't be unlocked");
            }
            player.Charge(Configuration(slot).UnlockHardCurrencyCost, 0);
            slot.Unlocked = true;
            return StoreAnswer(player, null);
        }

        /// <summary>
        /// Rolls the store anew: for its refresh cost while its time runs, free once it has come.
        /// </summary>
        public object RefreshStore(PlayerRecord player)
        {
            InGameStoreRecord store = Store(player);
            if (store.Slots != null && Now() < store.RefreshTime)
            {
                player.Charge(balancing.StoreRefreshCost, 0);
            }
            Roll(store);
            store.NewItemsAvailable = false;
            return StoreAnswer(player, null);
        }

        /// <summary>
        /// Whether the player's store holds items not seen yet: rolled ones, or due ones.
        /// </summary>
        public static bool HasNewItems(PlayerRecord player)
        {
            InGameStoreRecord store = player.InGameStore;
            return store != null && (store.NewItemsAvailable || (store.Slots != null && Now() >= store.RefreshTime));
        }

        public static List<TicketRecord> Tickets(PlayerRecord player)
        {
            return player.Tickets ?? new List<TicketRecord>();
        }

        /// <summary>
        /// Rolls an item for every configured slot; a slot keeps its lock state, and a new one is
        /// unlocked when unlocking it costs nothing.
        /// </summary>
        private void Roll(InGameStoreRecord store)
        {
            List<StoreSlotRecord> slots = new List<StoreSlotRecord>();
            foreach (GameBalancing.StoreSlot configuration in balancing.StoreSlots)
            {
                StoreSlotRecord old = store.Slots != null ? store.Slots.Find(s => s.Index == configuration.Slot) : null;
                slots.Add(new StoreSlotRecord
                {
                    Index = configuration.Slot,
                    Unlocked = old != null ? old.Unlocked : configuration.UnlockHardCurrencyCost == 0,
                    Item = random.Next(configuration.Items.Count)
                });
            }
            store.Slots = slots;
            store.RefreshTime = Now() + balancing.StoreRefreshSeconds;
        }

        private object StoreAnswer(PlayerRecord player, List<RewardPartRecord> granted)
        {
            InGameStoreRecord store = player.InGameStore;
            List<object> slots = new List<object>();
            foreach (StoreSlotRecord slot in store.Slots)
            {
                GameBalancing.StoreSlot configuration = Configuration(slot);
                GameBalancing.StoreItem item = configuration.Items[slot.Item];
                slots.Add(new Dictionary<string, object>
                {
                    { "index", slot.Index },
                    { "unlocked", slot.Unlocked },
                    { "sold", slot.Sold },
                    { "reward", PlayerRewards.Offered(balancing.GetReward(item.RewardId)) },
                    { "itemCost", Cost(item.HardCurrencyCost, item.SoftCurrencyCost) },
                    { "unlockCost", Cost(configuration.UnlockHardCurrencyCost, 0) }
                });
            }

            Dictionary<string, object> answer = new Dictionary<string, object>
            {
                {
                    "store", new Dictionary<string, object>
                    {
                        { "newItemsAvailable", store.NewItemsAvailable },
                        { "refreshTime", store.RefreshTime },
                        { "slots", slots }
                    }
                },
                { "currencies", player.Currencies },
                { "tickets", Tickets(player) }
            };
            if (granted != null)
            {
                answer["reward"] = granted;
            }
            return answer;
        }

        private static InGameStoreRecord Store(PlayerRecord player)
        {
            if (player.InGameStore == null)
            {
                player.InGameStore = new InGameStoreRecord();
            }
            return player.InGameStore;
        }

        private static StoreSlotRecord FindSlot(PlayerRecord player, int index)
        {
            StoreSlotRecord slot = player.InGameStore != null && player.InGameStore.Slots != null
                ? player.InGameStore.Slots.Find(s => s.Index == index)
                : null;
            if (slot == null)
            {
                throw new RequestRefusedException("no store slot " + index);
            }
            return slot;
        }

        private GameBalancing.StoreSlot Configuration(StoreSlotRecord slot)
        {
            return balancing.StoreSlots.Find(s => s.Slot == slot.Index);
        }

        private static Dictionary<string, int> Cost(int hardCurrency, int softCurrency)
        {
            return new Dictionary<string, int> { { "hardCurrency", hardCurrency }, { "softCurrency", softCurrency } };
        }

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
