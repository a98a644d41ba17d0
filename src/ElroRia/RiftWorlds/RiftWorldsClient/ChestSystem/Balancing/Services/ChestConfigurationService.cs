using System;
using ElroRia.RiftWorlds.Assets.Scripts.Config.VOs;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services
{
    /// <summary>
    /// The chest configuration from the bound IChestConfigurationProvider, and the hard currency
    /// opening a chest before its unlock time has passed costs.
    /// </summary>
    public class ChestConfigurationService
    {
        private static IChestConfigurationProvider Provider
        {
            get { return ExternalDependenciesRegistry.Get<IChestConfigurationProvider>(); }
        }

        public int GetChestSlotAmount()
        {
            return Provider.GetSystemConfiguration().ChestSlots;
        }

        public ChestSystemConfigurationVO GetSystemConfiguration()
        {
            return Provider.GetSystemConfiguration();
        }

        /// <summary>
        /// The chest of an id; null for an id the configuration lacks.
        /// </summary>
        public ChestConfigurationVO GetChestConfiguration(int chestId)
        {
            return Provider.GetChestConfiguration(chestId);
        }

        /// <summary>
        /// The chest's price scaled by the share of its unlock time left: the first entry of the price
        /// table (in ascending order) whose duration percentage reaches that share gives the percentage of
        /// the price, rounded; the last entry when none does. Nothing once no time is left.
        /// </summary>
        public int GetHardCurrencyUnlockPrice(ChestConfigurationVO chest, float remainingSeconds)
        {
            if (remainingSeconds <= 0f)
            {
                return 0;
            }

            float durationPercentage = remainingSeconds * 100f / chest.UnlockDuration;
            ChestUnlockPriceEntryVO[] table = Provider.GetUnlockPriceLookUp();
            ChestUnlockPriceEntryVO price = Array.Find(table, entry => entry.DurationPercentage >= durationPercentage) ?? table[table.Length - 1];
            return (int)Math.Round(chest.HardCurrencyPrice * (double)price.PricePercentage / 100.0, MidpointRounding.AwayFromZero);
        }
    }
}
