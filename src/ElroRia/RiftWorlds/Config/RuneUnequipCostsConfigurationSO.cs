/*
 * Unity asset that holds rune unequip cost entries as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    public class RuneUnequipCostsConfigurationSO : ScriptableObject
    {
        public RuneUnequipCostVO[] RuneUnequipCosts;
    }
}
