using System;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities
{
    /// <summary>
    /// A chest of the player's as the server sent it: its id, the chest configuration it is of, its
    /// state and, while it unlocks, when its unlock ends (Unix seconds). What it takes to unlock and to
    /// open it early follows from its configuration and the time left.
    /// </summary>
    public class ChestEntity
    {
        public int Id;
        public int ConfigId;
        public ChestStates State;
        public long UnlockEndTime;

        public ChestConfigurationVO Configuration
        {
            get { return ServiceRegistry.Get<ChestConfigurationService>().GetChestConfiguration(ConfigId); }
        }

        public ChestRarities Rarity
        {
            get { return Configuration.Rarity; }
        }

        /// <summary>
        /// The seconds unlocking the chest takes.
        /// </summary>
        public float UnlockDuration
        {
            get { return Configuration.UnlockDuration; }
        }

        /// <summary>
        /// The seconds left until an unlocking chest opens; the whole unlock time for one that has not
        /// started.
        /// </summary>
        public float RemainingUnlockDuration
        {
            get
            {
                if (State != ChestStates.InProgress)
                {
                    return State == ChestStates.Available ? 0f : UnlockDuration;
                }
                return (float)Math.Max(0.0, UnlockEndTime - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0);
            }
        }

        /// <summary>
        /// The hard currency opening the chest now costs.
        /// </summary>
        public int HardCurrencyUnlockPrice
        {
            get { return ServiceRegistry.Get<ChestConfigurationService>().GetHardCurrencyUnlockPrice(Configuration, RemainingUnlockDuration); }
        }

        public CostVO UnlockCost
        {
            get { return new CostVO { Currency = new CurrencyVO(HardCurrencyUnlockPrice, 0) }; }
        }
    }
}
