using System.Collections.Generic;
using System.Text.Json;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Services
{
    /// <summary>
    /// The player's chests. From its creation on it sends what the chest signals ask for: the inventory,
    /// unlocking a chest (one unlocks at a time; the server queues the others), and opening a chest, a
    /// free chest or the crown chest. The inventory the server answers goes to ChestModel and the
    /// Chest{,Free,Crown}InventoryUpdatedSignal; an opened chest's reward raises ChestCollectedSignal and
    /// opens the Reward popup. Opening a chest that has not unlocked costs its hard currency price: one the
    /// player can't pay raises ShowNotEnoughCurrencySignal, and ChestCollectedSignal with nothing so the
    /// opening popup lets go. Every second the inventory signals are raised again for the countdowns (the
    /// crown chest's while it cools down), and the inventory is asked for anew once a countdown has run out.
    /// </summary>
    public class ChestService
    {
        private RecurrentGameTimedAction timer;

        public ChestService()
        {
            SignalRegistry.Get<GetChestInventoryDataSignal>().AddListener(RequestInventory);
            SignalRegistry<int>.Get<UnlockChestSignal>().AddListener(chestId =>
                Send("unlockChest", new Dictionary<string, object> { { "chestId", chestId } }, false));
            SignalRegistry<int>.Get<CollectChestSignal>().AddListener(CollectChest);
            SignalRegistry<int, int>.Get<CollectChestWithHardCurrencySignal>().AddListener((chestId, price) => CollectChest(chestId));
            SignalRegistry.Get<CollectFreeChestSignal>().AddListener(() => Send("collectFreeChest", null, true));
            SignalRegistry.Get<CollectCrownChestSignal>().AddListener(() => Send("collectCrownChest", null, true));
        }

        /// <summary>
        /// Keeps the chests the server sent ({slots, freeChests, crownChest}) and raises the inventory
        /// signals.
        /// </summary>
        public void SetInventory(JsonElement chests)
        {
            ChestModel model = ModelRegistry.Get<ChestModel>();
            model.ChestInventory = new ChestInventory(RiftWorldsClientService.Read<List<ChestEntity>>(chests.GetProperty("slots")));
            model.FreeChestInventory = RiftWorldsClientService.Read<FreeChestInventory>(chests.GetProperty("freeChests"));
            model.CrownChestInventory = RiftWorldsClientService.Read<CrownChestInventory>(chests.GetProperty("crownChest"));
            if (timer == null)
            {
                timer = new RecurrentGameTimedAction(Tick, 1f, 1f, false);
                ServiceRegistry.Get<TimedActionService>().Add(timer);
            }
            DispatchInventory();
        }

        /// <summary>
        /// The chests the player can open now: unlocked chests, free chests and the crown chest.
        /// </summary>
        public int GetTotalOpenableChestAmount()
        {
            ChestModel model = ModelRegistry.Get<ChestModel>();
            return model.ChestInventory.AvailableChestCount + model.FreeChestInventory.OpenableChestCount
                + (model.CrownChestInventory.IsCrownChestAvailable ? 1 : 0);
        }

        public bool CanAffordHardCurrencyUnlockPrice(ChestEntity chest)
        {
            return ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.HardCurrency).Amount >= chest.HardCurrencyUnlockPrice;
        }

        private void RequestInventory()
        {
            ServiceRegistry.Get<RiftWorldsClientService>().Request("chests", null, answer => SetInventory(answer.GetProperty("chests")));
        }

        private void CollectChest(int chestId)
        {
            ChestEntity chest = ModelRegistry.Get<ChestModel>().ChestInventory.GetChest(chestId);
            if (chest != null && !CanAffordHardCurrencyUnlockPrice(chest))
            {
                SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>().Dispatch(ResourceTypes.HardCurrency, ShopSources.Chests);
                SignalRegistry<RewardVO>.Get<ChestCollectedSignal>().Dispatch(new RewardVO());
                return;
            }
            Send("collectChest", new Dictionary<string, object> { { "chestId", chestId } }, true);
        }

        /// <summary>
        /// Sends a chest request; the answer holds the chests after it and, for an opened chest, what it
        /// gave and the player's state after that.
        /// </summary>
        private void Send(string type, Dictionary<string, object> request, bool opensChest)
        {
            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            client.Request(type, request, answer =>
            {
                if (opensChest)
                {
                    client.ReadGrantedState(answer);
                }
                SetInventory(answer.GetProperty("chests"));
                if (!opensChest)
                {
                    return;
                }

                RewardVO reward = RiftWorldsClientService.ReadReward(answer.GetProperty("reward"));
                SignalRegistry<RewardVO>.Get<ChestCollectedSignal>().Dispatch(reward);
                SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.Reward, new RewardContext(RewardPopupTypes.Chest, reward, true, null));
            });
        }

        private void Tick()
        {
            ChestModel model = ModelRegistry.Get<ChestModel>();
            bool countdownEnded = model.ChestInventory.GetSlots().Exists(slot => !slot.IsEmpty && slot.Item.State == ChestStates.InProgress && slot.Item.RemainingUnlockDuration <= 0f)
                || (model.FreeChestInventory.FreeSlots > 0 && model.FreeChestInventory.FreeChestCooldown <= 0f)
                || (model.CrownChestInventory.CooldownEndTime > 0 && !model.CrownChestInventory.IsCrownChestOnCooldown);
            if (countdownEnded)
            {
                RequestInventory();
                return;
            }
            DispatchInventory(model.CrownChestInventory.IsCrownChestOnCooldown);
        }

        /// <summary>
        /// Raises the inventory signals; the crown chest's unless left out (a tick would set a crown
        /// panel's count-up back to its start).
        /// </summary>
        private static void DispatchInventory(bool withCrownChest = true)
        {
            ChestModel model = ModelRegistry.Get<ChestModel>();
            SignalRegistry<ChestInventory>.Get<ChestInventoryUpdatedSignal>().Dispatch(model.ChestInventory);
            SignalRegistry<FreeChestInventory>.Get<FreeChestInventoryUpdatedSignal>().Dispatch(model.FreeChestInventory);
            if (withCrownChest)
            {
                SignalRegistry<CrownChestInventory>.Get<CrownChestInventoryUpdatedSignal>().Dispatch(model.CrownChestInventory);
            }
        }
    }
}
