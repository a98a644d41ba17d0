using System;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models
{
    /// <summary>
    /// The player's free chests as the server sent them: how many wait to be opened and, below the
    /// capacity, when the next one comes (Unix seconds).
    /// </summary>
    public class FreeChestInventory
    {
        public int Amount;
        public long NextFreeChestTime;

        public int Capacity
        {
            get { return ServiceRegistry.Get<ChestConfigurationService>().GetSystemConfiguration().FreeChestCapacity; }
        }

        public int OpenableChestCount
        {
            get { return Amount; }
        }

        public int FreeSlots
        {
            get { return Capacity - Amount; }
        }

        /// <summary>
        /// The seconds until the next free chest comes; none while the capacity is full.
        /// </summary>
        public float FreeChestCooldown
        {
            get { return FreeSlots > 0 ? SecondsUntil(NextFreeChestTime) : 0f; }
        }

        public static float SecondsUntil(long time)
        {
            return (float)Math.Max(0.0, time - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0);
        }
    }
}
