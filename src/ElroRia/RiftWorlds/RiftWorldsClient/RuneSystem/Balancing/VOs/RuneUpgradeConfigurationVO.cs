using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs
{
    /// <summary>
    /// The power-up tables: the effects' growth, and the costs in soft and hard currency and the chance
    /// of success, each by stars (column) and level (row). Hard currency buys a guaranteed power-up.
    /// </summary>
    public class RuneUpgradeConfigurationVO
    {
        public RuneUpgradePrimaryEffectVO[] RuneUpgradePrimaryEffect;
        public RuneUpgradeSecondaryEffectVO[] RuneUpgradeSecondaryEffect;
        public ILookUpTable<int, int, int> RuneUpgradeSCCost;
        public ILookUpTable<int, int, int> RuneUpgradeHCCost;
        public ILookUpTable<int, int, float> RuneUpgradeProbabilities;
    }
}
