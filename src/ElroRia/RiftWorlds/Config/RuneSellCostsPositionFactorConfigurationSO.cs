/*
 * Unity asset that holds the position factor entries for rune sell costs as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    public class RuneSellCostsPositionFactorConfigurationSO : ScriptableObject
    {
        public RuneSellCostsPositionFactorVO[] RuneSellCostsPositionFactor;
    }
}
