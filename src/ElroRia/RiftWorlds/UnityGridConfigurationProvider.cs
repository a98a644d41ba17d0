/*
 * Supplies the battlefield grid configuration from a BattleFieldGridSetupSO asset, loaded from
 * ConfigurationPath through Resources.Load on first access and then cached in a field.
 */
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services.External.api;
using UnityEngine;

namespace ElroRia.RiftWorlds
{
    public class UnityGridConfigurationProvider : ExternalService, IGridConfigurationProvider
    {
        public const string ConfigurationPath = "Configuration/BattleFieldGridSetup/DefaultBattleFieldGridSetup";

        private BattleFieldGridSetupSO configuration;

        public BattleGridConfigurationVO BattleGridConfigurationVO
        {
            get
            {
                // A missing asset leaves the field null, so the load is tried again on each access
                // and the following line has nothing to read.
                if (configuration == null)
                {
                    configuration = Resources.Load<BattleFieldGridSetupSO>(ConfigurationPath);
                }

                return configuration.BattleGridConfigurationVO;
            }
        }
    }
}
