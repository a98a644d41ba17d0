using System;
using System.Collections.Generic;
using System.Text.Json;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services
{
    /// <summary>
    /// The in-game store as the server last sent it: its slots, when it rolls new items, and whether it
    /// holds items the player has not seen. From its creation on it sends the store's requests (its data,
    /// buying a slot's item, unlocking a slot, refreshing early) and raises each one's signal once the
    /// server has answered. While the store's time runs it raises
    /// OnTimeTillNewInGameStoreItemsAvailableUpdatedSignal every second; when it runs out, the store has
    /// new items.
    /// </summary>
    public class InGameStoreService
    {
        private readonly List<IInGameStoreItem> items = new List<IInGameStoreItem>();
        private long refreshTime;
        private RecurrentGameTimedAction timer;

        public InGameStoreService()
        {
            SignalRegistry.Get<InGameStoreDataRequestSignal>().AddListener(RequestData);
            SignalRegistry<int>.Get<BuyInGameStoreItemRequestSignal>().AddListener(BuyItem);
            SignalRegistry<int>.Get<UnlockInGameStoreSlotRequestSignal>().AddListener(UnlockSlot);
            SignalRegistry.Get<RefreshInGameStoreRequestSignal>().AddListener(Refresh);
        }

        public bool NewItemsAvailable { get; private set; }

        /// <summary>
        /// Seconds until the store rolls new items; 0 once they are due.
        /// </summary>
        public float SecondsTillNextRefresh
        {
            get { return (float)Math.Max(0.0, refreshTime - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0); }
        }

        public IList<IInGameStoreItem> GetStoreItems()
        {
            return items;
        }

        public bool CanAffordItem(IInGameStoreItem item)
        {
            return ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(item.ItemCost);
        }

        /// <summary>
        /// Whether a slot can be unlocked: it is locked, and every slot before it is unlocked.
        /// </summary>
        public bool CanUnlockItem(IInGameStoreItem item)
        {
            if (item.Unlocked)
            {
                return false;
            }
            foreach (IInGameStoreItem other in items)
            {
                if (other.Index < item.Index && !other.Unlocked)
                {
                    return false;
                }
            }
            return true;
        }

        public bool CanAffordSlotUnlocking(IInGameStoreItem item)
        {
            return ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(item.SlotUnlockCost);
        }

        /// <summary>
        /// Keeps the flag; new items raise PresentNewInGameItemsAvailableToastSignal.
        /// </summary>
        public void SetNewItemsAvailable(bool newItemsAvailable)
        {
            NewItemsAvailable = newItemsAvailable;
            if (newItemsAvailable)
            {
                SignalRegistry.Get<PresentNewInGameItemsAvailableToastSignal>().Dispatch();
            }
        }

        /// <summary>
        /// The server rolls new items first when their time has come, and counts the items as seen.
        /// </summary>
        private void RequestData()
        {
            Send("inGameStore", null, answer => SignalRegistry.Get<InGameStoreDataReceivedSignal>().Dispatch());
        }

        private void BuyItem(int index)
        {
            Send("buyInGameStoreItem", new Dictionary<string, object> { { "index", index } }, answer =>
            {
                ServiceRegistry.Get<GachaService>().SetTickets(RiftWorldsClientService.Read<List<TicketVO>>(answer.GetProperty("tickets")));
                SignalRegistry<int, RewardVO>.Get<BuyInGameStoreItemCompleteSignal>().Dispatch(index, RiftWorldsClientService.ReadReward(answer.GetProperty("reward")));
            });
        }

        private void UnlockSlot(int index)
        {
            Send("unlockInGameStoreSlot", new Dictionary<string, object> { { "index", index } }, answer =>
                SignalRegistry<int>.Get<UnlockInGameStoreSlotCompleteSignal>().Dispatch(index));
        }

        private void Refresh()
        {
            Send("refreshInGameStore", null, answer => SignalRegistry.Get<RefreshInGameStoreCompleteSignal>().Dispatch());
        }

        /// <summary>
        /// Sends a store request; every answer carries the store and the player's currencies, which are
        /// kept before the answer's own handling.
        /// </summary>
        private void Send(string type, object data, Action<JsonElement> onAnswer)
        {
            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            client.Request(type, data, answer =>
            {
                client.ReadCurrencies(answer.GetProperty("currencies"));
                ReadStore(answer.GetProperty("store"));
                onAnswer(answer);
            });
        }

        private void ReadStore(JsonElement store)
        {
            items.Clear();
            foreach (JsonElement slot in store.GetProperty("slots").EnumerateArray())
            {
                items.Add(new InGameStoreItem
                {
                    Index = slot.GetProperty("index").GetInt32(),
                    Unlocked = slot.GetProperty("unlocked").GetBoolean(),
                    Sold = slot.GetProperty("sold").GetBoolean(),
                    Reward = RiftWorldsClientService.ReadReward(slot.GetProperty("reward")),
                    ItemCost = ReadCost(slot.GetProperty("itemCost")),
                    SlotUnlockCost = ReadCost(slot.GetProperty("unlockCost"))
                });
            }
            refreshTime = store.GetProperty("refreshTime").GetInt64();
            NewItemsAvailable = store.GetProperty("newItemsAvailable").GetBoolean();
            StartTimer();
        }

        private static CostVO ReadCost(JsonElement cost)
        {
            return new CostVO { Currency = new CurrencyVO(cost.GetProperty("hardCurrency").GetInt32(), cost.GetProperty("softCurrency").GetInt32()) };
        }

        private void StartTimer()
        {
            if (timer == null)
            {
                timer = new RecurrentGameTimedAction(Tick, 1f, 1f, false);
                ServiceRegistry.Get<TimedActionService>().Add(timer);
            }
        }

        private void Tick()
        {
            float seconds = SecondsTillNextRefresh;
            SignalRegistry<float>.Get<OnTimeTillNewInGameStoreItemsAvailableUpdatedSignal>().Dispatch(seconds);
            if (seconds <= 0f)
            {
                ServiceRegistry.Get<TimedActionService>().Remove(timer);
                timer = null;
                SetNewItemsAvailable(true);
            }
        }
    }
}
