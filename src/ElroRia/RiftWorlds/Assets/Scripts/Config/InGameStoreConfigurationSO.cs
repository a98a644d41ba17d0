/*
 * Unity asset that holds one store-wide configuration alongside an array of configurations for the
 * individual store slots.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class InGameStoreConfigurationSO : ScriptableObject
    {
        public InGameStoreConfigurationVO StoreConfiguration;
        public InGameStoreSlotConfigurationVO[] SlotConfigurations;
    }
}
