/*
 * Unity asset that holds the per-set rune sell cost entries as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    public class RuneSellCostsSetConfigurationSO : ScriptableObject
    {
        public RuneSellCostsSetVO[] RuneSellCostsSet;
    }
}
