/*
 * Unity asset that holds rune set definitions as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class RuneSetsConfigurationSO : ScriptableObject
    {
        public RuneSetVO[] RuneSets;
    }
}
