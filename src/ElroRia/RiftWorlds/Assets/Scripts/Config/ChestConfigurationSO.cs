/*
 * Holds chest balancing as a Unity asset: chest configurations in an int-keyed dictionary, one
 * system-wide configuration, and an array of unlock price entries.
 */
using System;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class ChestConfigurationSO : ScriptableObject
    {
        public ChestConfigurationDictionary Configurations;

        public ChestSystemConfigurationVO SystemConfiguration;

        public VOs.ChestUnlockPriceEntryVO[] UnlockPriceLookUp;
        
        /// <summary>
        /// Empty serializable subclass that fixes the generic dictionary's type arguments so Unity
        /// can store it as a field.
        /// </summary>
        [Serializable]
        public class ChestConfigurationDictionary : global::Assets.SerializableDictionary<int, ChestConfigurationVO>
        {
        }
    }
}
