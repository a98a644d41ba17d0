/*
 * Unity asset that holds rune drop configurations as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    public class RuneDropConfigConfigurationSO : ScriptableObject
    {
        public RuneDropConfigVO[] RuneDropConfigs;
    }
}
