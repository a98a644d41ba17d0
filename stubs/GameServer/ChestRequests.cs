// Stand-in for the game server: the player's chests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Runs the signed-in player's chests by the game's chest configuration. A chest won goes to the first
    /// empty slot (AddChest). One chest unlocks at a time: unlocking another queues it, and it starts when
    /// the one before ends (or is opened). A chest opens for free once unlocked, or earlier for the hard
    /// currency price of the time it has left. Free chests come one every interval up to the capacity; the
    /// crown chest opens once its crown points are gathered and then cools down. An opened chest grants its
    /// configured reward, rolled. Each answer holds the chests brought up to the time of the request. The
    /// caller holds the store's SyncRoot.
    /// </summary>
    public class ChestRequests
    {
        private readonly GameBalancing balancing;
        private readonly Random random;

        public ChestRequests(GameBalancing balancing, Random random)
        {
            this.balancing = balancing;
            this.random = random;
        }

        /// <summary>
        /// Puts a new locked chest of a chest configuration into the player's first empty slot; answers it,
        /// or null when every slot holds a chest. This is how a battle's result gives the chest it won.
        /// </summary>
        public static ChestRecord AddChest(PlayerRecord player, GameBalancing balancing, int configId)
        {
            balancing.GetChest(configId);
            ChestsRecord chests = Record(player, balancing);
            int slot = chests.Slots.IndexOf(null);
            if (slot < 0)
            {
                return null;
            }
            int id = chests.Slots.Max(chest => chest == null ? 0 : chest.Id) + 1;
            chests.Slots[slot] = new ChestRecord { Id = id, ConfigId = configId, State = ChestRecord.Locked };
            return chests.Slots[slot];
        }

        /// <summary>
        /// The player's chests as they stand at a time: unlocks that have ended made available (starting the
        /// queued chest), free chests come, the crown chest's cooldown cleared once over.
        /// </summary>
        public ChestsRecord Chests(PlayerRecord player, long now)
        {
            ChestsRecord chests = Record(player, balancing);
            StartQueuedChests(chests, now);

            FreeChestsRecord free = chests.FreeChests;
            GameBalancing.ChestSystem system = balancing.Chests;
            if (free.Amount < system.FreeChestCapacity && free.NextFreeChestTime <= now)
            {
                long come = (now - free.NextFreeChestTime) / system.FreeChestInterval + 1;
                free.Amount = (int)Math.Min(system.FreeChestCapacity, free.Amount + come);
                free.NextFreeChestTime += come * system.FreeChestInterval;
            }

            if (chests.CrownChest.CooldownEndTime != 0 && chests.CrownChest.CooldownEndTime <= now)
            {
                chests.CrownChest.CooldownEndTime = 0;
            }
            return chests;
        }

        public object GetChests(PlayerRecord player, long now)
        {
            return new Dictionary<string, object> { { "chests", Chests(player, now) } };
        }

        /// <summary>
        /// Starts unlocking a locked chest, or queues it while another unlocks.
        /// </summary>
        public object Unlock(PlayerRecord player, JsonElement data, long now)
        {
            ChestsRecord chests = Chests(player, now);
            ChestRecord chest = FindChest(chests, data);
            if (chest.State != ChestRecord.Locked)
            {
                throw new RequestRefusedException("chest " + chest.Id + " is not locked");
            }
            if (chests.Slots.Exists(other => other != null && other.State == ChestRecord.Unlocking))
            {
                chest.State = ChestRecord.InQueue;
            }
            else
            {
                StartUnlocking(chest, now);
            }
            return GetChests(player, now);
        }

        /// <summary>
        /// Opens a chest, charging the hard currency price of the unlock time it has left unless it is
        /// available.
        /// </summary>
        public object Collect(PlayerRecord player, JsonElement data, long now)
        {
            ChestsRecord chests = Chests(player, now);
            ChestRecord chest = FindChest(chests, data);
            GameBalancing.Chest configuration = balancing.GetChest(chest.ConfigId);
            if (chest.State != ChestRecord.Available)
            {
                double remaining = chest.State == ChestRecord.Unlocking ? chest.UnlockEndTime - now : configuration.UnlockDuration;
                player.Charge(balancing.GetChestOpenPrice(configuration, remaining), 0);
            }
            chests.Slots[chests.Slots.IndexOf(chest)] = null;
            StartQueuedChests(chests, now);
            return Open(player, configuration.Id, now);
        }

        /// <summary>
        /// Opens one of the free chests; the next one starts coming if they were at the capacity.
        /// </summary>
        public object CollectFree(PlayerRecord player, long now)
        {
            FreeChestsRecord free = Chests(player, now).FreeChests;
            if (free.Amount == 0)
            {
                throw new RequestRefusedException("no free chest to open");
            }
            if (free.Amount == balancing.Chests.FreeChestCapacity)
            {
                free.NextFreeChestTime = now + balancing.Chests.FreeChestInterval;
            }
            free.Amount--;
            return Open(player, balancing.Chests.FreeChestId, now);
        }

        /// <summary>
        /// Opens the crown chest for the crown points it needs; it cools down after.
        /// </summary>
        public object CollectCrown(PlayerRecord player, long now)
        {
            CrownChestRecord crown = Chests(player, now).CrownChest;
            if (crown.CooldownEndTime != 0 || crown.CrownPoints < balancing.Chests.RequiredCrownPoints)
            {
                throw new RequestRefusedException("the crown chest can't be opened");
            }
            crown.CrownPoints -= balancing.Chests.RequiredCrownPoints;
            crown.DeltaCrownPoints = 0;
            crown.CooldownEndTime = now + balancing.Chests.CrownChestCooldown;
            return Open(player, balancing.Chests.CrownChestId, now);
        }

        /// <summary>
        /// Grants a chest's reward; answers it with the player's state and chests after it.
        /// </summary>
        private object Open(PlayerRecord player, int configId, long now)
        {
            List<RewardPartRecord> given = PlayerRewards.Grant(player, balancing.GetReward(balancing.GetChest(configId).RewardId), balancing, random);
            Dictionary<string, object> answer = PlayerRewards.Answer(player, given);
            answer["chests"] = Chests(player, now);
            return answer;
        }

        /// <summary>
        /// Makes an unlock that has ended available and starts the first queued chest when it ends, or now
        /// when no chest unlocks.
        /// </summary>
        private void StartQueuedChests(ChestsRecord chests, long now)
        {
            long start = now;
            ChestRecord unlocking = chests.Slots.Find(chest => chest != null && chest.State == ChestRecord.Unlocking);
            while (unlocking == null || unlocking.UnlockEndTime <= now)
            {
                if (unlocking != null)
                {
                    unlocking.State = ChestRecord.Available;
                    start = unlocking.UnlockEndTime;
                }
                unlocking = chests.Slots.Find(chest => chest != null && chest.State == ChestRecord.InQueue);
                if (unlocking == null)
                {
                    return;
                }
                StartUnlocking(unlocking, start);
            }
        }

        private void StartUnlocking(ChestRecord chest, long start)
        {
            chest.State = ChestRecord.Unlocking;
            chest.UnlockEndTime = start + balancing.GetChest(chest.ConfigId).UnlockDuration;
        }

        private static ChestRecord FindChest(ChestsRecord chests, JsonElement data)
        {
            int id = data.GetProperty("chestId").GetInt32();
            ChestRecord chest = chests.Slots.Find(c => c != null && c.Id == id);
            if (chest == null)
            {
                throw new RequestRefusedException("no chest " + id);
            }
            return chest;
        }

        /// <summary>
        /// The player's chests, made on first use (empty slots, the free chests at their capacity) and with
        /// a slot for each the configuration gives.
        /// </summary>
        private static ChestsRecord Record(PlayerRecord player, GameBalancing balancing)
        {
            if (player.Chests == null)
            {
                player.Chests = new ChestsRecord
                {
                    Slots = new List<ChestRecord>(),
                    FreeChests = new FreeChestsRecord { Amount = balancing.Chests.FreeChestCapacity },
                    CrownChest = new CrownChestRecord()
                };
            }
            while (player.Chests.Slots.Count < balancing.Chests.ChestSlots)
            {
                player.Chests.Slots.Add(null);
            }
            return player.Chests;
        }
    }
}
