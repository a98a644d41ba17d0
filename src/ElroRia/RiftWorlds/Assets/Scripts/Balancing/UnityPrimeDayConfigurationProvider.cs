/*
 * Loads prime day configurations from one asset on first request and caches them in a dictionary
 * keyed by each configuration's Id. Later calls return that same dictionary instance.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityPrimeDayConfigurationProvider : ExternalService, IPrimeDayConfigurationProvider
    {
        public const string ConfigurationPath = "Configuration/PrimeDayConfiguration";

        private Dictionary<int, PrimeDayConfigurationVO> primeDayConfigurations;

        public UnityPrimeDayConfigurationProvider()
        {
        }

        public Dictionary<int, PrimeDayConfigurationVO> GetPrimeDayConfigurations()
        {
            // Null is the only trigger for loading. The dictionary is created before the asset is
            // fetched, so a load that throws leaves an empty or partial non-null cache that later
            // calls return.
            if (primeDayConfigurations == null)
            {
                LoadConfigurations();
            }
            return primeDayConfigurations;
        }

        private void LoadConfigurations()
        {
            primeDayConfigurations = new Dictionary<int, PrimeDayConfigurationVO>();
            var primeDayCollection = ResourceManager.Get<PrimeDayConfigurationSO>(ConfigurationPath);
            for (int i = 0; i < primeDayCollection.Configurations.Length; i++)
            {
                PrimeDayConfigurationVO dayVO = primeDayCollection.Configurations[i];
                // Add rejects duplicate Ids with an exception; for example, two entries with Id 3
                // stop the load at the second.
                primeDayConfigurations.Add(dayVO.Id, dayVO);
            }
        }
    }
}
