/*
 * Unity asset that holds rune upgrade balancing: primary and secondary effect arrays plus two int
 * cost tables and one float probability table, each stored flattened and read through Deserialize.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    public class RuneUpgradeConfigurationSO : ScriptableObject
    {
        public RuneUpgradePrimaryEffectVO[] RuneUpgradePrimaryEffect;
        public RuneUpgradeSecondaryEffectVO[] RuneUpgradeSecondaryEffect;
        public IntIntIntLookUpTable RuneUpgradeSCCostLookUp;
        public IntIntIntLookUpTable RuneUpgradeHCCostLookUp;
        public IntIntFloatLookUpTable RuneUpgradeProbabilitiesLookUp;
    }
}
