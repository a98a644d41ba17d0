/*
 * Loads the in-game store asset on first request and exposes two views of it: slot configurations
 * keyed by slot number and the store-wide configuration. Both getters share one load routine that
 * fills both fields. Whichever getter is called first triggers the load, and the other then reads
 * the cached result.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityInGameStoreConfigurationProvider : ExternalService, IInGameStoreConfigurationProvider
    {
        public const string ConfigurationPath = "Configuration/InGameStoreConfiguration";

        private Dictionary<int, InGameStoreSlotConfigurationVO> inGameStoreSlotsConfigurations;
        private InGameStoreConfigurationVO inGameStoreConfiguration;

        public UnityInGameStoreConfigurationProvider()
        {
        }

        public Dictionary<int, InGameStoreSlotConfigurationVO> GetSlotsConfigurations()
        {
            if (inGameStoreSlotsConfigurations == null)
            {
                LoadConfigurations();
            }
            return inGameStoreSlotsConfigurations;
        }

        public InGameStoreConfigurationVO GetStoreConfiguration()
        {
            // If the asset's store configuration is null, this check stays true. Every call then
            // reloads the asset and rebuilds the slot dictionary.
            if(inGameStoreConfiguration == null)
            {
                LoadConfigurations();
            }
            return inGameStoreConfiguration;
        }

        private void LoadConfigurations()
        {
            // Each load assigns a fresh dictionary, so references handed out earlier keep the
            // previous instance.
            inGameStoreSlotsConfigurations = new Dictionary<int, InGameStoreSlotConfigurationVO>();
            var nightMarketCollection = ResourceManager.Get<InGameStoreConfigurationSO>(ConfigurationPath);
            for (int i = 0; i < nightMarketCollection.SlotConfigurations.Length; i++)
            {
                InGameStoreSlotConfigurationVO slotVO = nightMarketCollection.SlotConfigurations[i];
                // Add throws when two slot entries share a slot number.
                inGameStoreSlotsConfigurations.Add(slotVO.Slot, slotVO);
            }
            inGameStoreConfiguration = nightMarketCollection.StoreConfiguration;
        }
    }
}
