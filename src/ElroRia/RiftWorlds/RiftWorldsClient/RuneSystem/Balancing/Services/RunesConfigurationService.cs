/*
 * Computes rune prices and power-up odds from configuration tables that are fetched through
 * ExternalDependenciesRegistry on every call, so nothing is cached between calls. Power-up data
 * comes from one upgrade configuration keyed by stars and level. Unequip, sell and drop data come
 * from separate provider arrays, each scanned linearly. Costs are returned as CostVO objects whose
 * CurrencyVO takes hard currency first and soft currency second.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services
{
    /// <summary>
    /// The rune configuration's prices. A rune powers up while the upgrade table has a cost for its stars
    /// and level; it sells for its set's base value times the factors of its shape, stars and level.
    /// </summary>
    public class RunesConfigurationService
    {
        public bool CanRuneBePoweredUp(RuneVO rune)
        {
            int cost;
            // TryGetValue is the whole rule: a rune can be powered up only while the soft-currency
            // table has an entry for its stars and level. The cost it finds is thrown away.
            return Upgrade.RuneUpgradeSCCost.TryGetValue(rune.Stars, rune.Level, out cost);
        }

        public CostVO GetRunePowerUpCost(RuneVO rune)
        {
            // The price is in soft currency only (the second CurrencyVO argument), looked up by
            // the same stars-and-level key that CanRuneBePoweredUp tests.
            return new CostVO { Currency = new CurrencyVO(0, Upgrade.RuneUpgradeSCCost.GetValue(rune.Stars, rune.Level)) };
        }

        public CostVO GetRunePowerUpCostForGuaranteedChance(RuneVO rune)
        {
            // This uses the same key but reads the hard-currency table and fills the first
            // CurrencyVO slot.
            return new CostVO { Currency = new CurrencyVO(Upgrade.RuneUpgradeHCCost.GetValue(rune.Stars, rune.Level), 0) };
        }

        /// <summary>
        /// The chance a power-up for soft currency succeeds, from 0 to 1.
        /// </summary>
        public float GetRunePowerUpChance(RuneVO rune)
        {
            return Upgrade.RuneUpgradeProbabilities.GetValue(rune.Stars, rune.Level);
        }

        public CostVO GetRuneUnequipCost(RuneVO rune)
        {
            int hardCurrency = 0;
            // Every unequip entry is scanned. If several share the rune's stars, the last one
            // wins; if none matches, the cost stays at 0 hard currency.
            foreach (RuneUnequipCostVO cost in ExternalDependenciesRegistry.Get<IRuneUnequipCostsConfigurationProvider>().GetRuneUnequipCostsConfigurations())
            {
                if (cost.Stars == rune.Stars)
                {
                    hardCurrency = cost.HardCurrencyCost;
                }
            }
            return new CostVO { Currency = new CurrencyVO(hardCurrency, 0) };
        }

        public CostVO GetRuneSellCost(RuneVO rune)
        {
            float value = 0f;
            // The base value comes from the rune's set, and the last match wins. A set missing
            // from the table leaves the value at 0, so the sell value is 0 whatever the factors.
            foreach (RuneSellCostsSetVO set in ExternalDependenciesRegistry.Get<IRuneSellCostsSetConfigurationProvider>().GetRuneSellCostsSetConfigurations())
            {
                if (set.SetId == rune.SetId)
                {
                    value = set.BaseValue;
                }
            }
            // Each factor table multiplies in the factor of every matching entry and 1 for the
            // rest. For example, base 100, shape factor 1.5, star factor 2 and level factor 1 give
            // 300.
            foreach (RuneSellCostsPositionFactorVO factor in ExternalDependenciesRegistry.Get<IRuneSellCostsPositionFactorConfigurationProvider>().GetRuneSellCostsPositionFactorConfigurations())
            {
                value *= factor.RuneType == rune.Type ? factor.Factor : 1f;
            }
            foreach (RuneSellCostsStarGradeFactorVO factor in ExternalDependenciesRegistry.Get<IRuneSellCostsStarGradeFactorConfigurationProvider>().GetRuneSellCostsStarGradeFactorConfigurations())
            {
                value *= factor.Stars == rune.Stars ? factor.Factor : 1f;
            }
            foreach (RuneSellCostsStatusFactorVO factor in ExternalDependenciesRegistry.Get<IRuneSellCostsStatusFactorConfigurationProvider>().GetRuneSellCostsStatusFactorConfigurations())
            {
                value *= factor.Level == rune.Level ? factor.Factor : 1f;
            }
            // The product is truncated rather than rounded, so 299.9 becomes 299 soft currency.
            return new CostVO { Currency = new CurrencyVO(0, (int)value) };
        }

        /// <summary>
        /// The rune drop of an id; null for an id the configuration lacks.
        /// </summary>
        public RuneDropConfigVO GetRuneDropConfigForId(int dropId)
        {
            // This returns the first drop with the id, so any later entry with the same id is
            // never reached.
            foreach (RuneDropConfigVO drop in ExternalDependenciesRegistry.Get<IRuneDropConfigConfigurationProvider>().GetRuneDropConfigConfigurations())
            {
                if (drop.Id == dropId)
                {
                    return drop;
                }
            }
            return null;
        }

        private static RuneUpgradeConfigurationVO Upgrade
        {
            get { return ExternalDependenciesRegistry.Get<IRuneUpgradeConfigurationProvider>().GetRuneUpgradeConfiguration(); }
        }
    }
}
