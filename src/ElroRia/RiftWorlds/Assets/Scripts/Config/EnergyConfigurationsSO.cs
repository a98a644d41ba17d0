/*
 * Unity asset that holds the energy configuration entries as a serialized array.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class EnergyConfigurationsSO : ScriptableObject
    {
        public EnergyConfigurationVO[] Configurations;
    }
}
