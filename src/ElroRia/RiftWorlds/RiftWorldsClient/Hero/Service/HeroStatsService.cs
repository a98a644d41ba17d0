/*
 * Computes hero stats in two stages. GetBaseHeroStats scales a configuration's balancing values by
 * one progression modifier. GetHeroStats adds rune effects and active rune-set effects on top of
 * that, taking every percentage from the untouched base. Each call builds new HeroStatsVO objects,
 * so a caller changing a result affects no other result.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service
{
    /// <summary>
    /// A hero's stats: its configuration's base stats scaled by the progression's attribute modifier for
    /// its star value and level (speeds and critical stats do not scale), and with its runes.
    /// </summary>
    public class HeroStatsService
    {
        public HeroStatsVO GetBaseHeroStats(int configId, int starValue, int level)
        {
            HeroBalancingConfigurationVO balancing = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(configId).Balancing;
            // One modifier scales every scaled stat alike: with 1.5, 200 hit points and 40 attack
            // damage become 300 and 60.
            float modifier = ExternalDependenciesRegistry.Get<IHeroProgressionConfigurationProvider>().GetAttributeModifier(starValue, level);
            return new HeroStatsVO
            {
                Star = starValue,
                Level = level,
                HitPoints = balancing.HitPoints * modifier,
                AttackDamage = balancing.AttackDamage * modifier,
                AbilityPower = balancing.AbilityPower * modifier,
                Defense = balancing.Defense * modifier,
                Resistance = balancing.Resistance * modifier,
                AttackSpeed = balancing.AttackSpeed,
                CriticalChance = balancing.CriticalChance,
                CriticalDamage = balancing.CriticalDamage
            };
        }

        public HeroStatsVO GetBaseHeroStats(HeroVO hero)
        {
            return GetBaseHeroStats(hero.ConfigId, hero.StarValue, hero.Level);
        }

        /// <summary>
        /// The stats the hero fights with: its base stats raised by the effects of the runes it wears and
        /// of their active sets. A _PERCENT effect adds that percent of the base stat; the critical stats
        /// take their effects in percent.
        /// </summary>
        public HeroStatsVO GetHeroStats(HeroVO hero)
        {
            // Two separate objects are built. stats collects every bonus, while baseStats stays
            // unmodified, so each percentage comes from the base value and not from a total that
            // earlier runes already raised.
            HeroStatsVO baseStats = GetBaseHeroStats(hero);
            HeroStatsVO stats = GetBaseHeroStats(hero);
            // Null entries in EquippedRunes are skipped, so a hero with gaps still gets the
            // effects of the runes it does wear.
            foreach (RuneVO rune in hero.EquippedRunes)
            {
                if (rune == null)
                {
                    continue;
                }
                // Every rune adds its primary effect, its innate effect when present, and each
                // secondary effect; PrimaryEffect and SecondaryEffects are read without a null
                // check.
                AddEffect(stats, baseStats, rune.PrimaryEffect.EffectType, rune.PrimaryEffect.EffectValue);
                if (rune.InnateEffect != null)
                {
                    AddEffect(stats, baseStats, rune.InnateEffect.EffectType, rune.InnateEffect.EffectValue);
                }
                foreach (RuneEffectVO effect in rune.SecondaryEffects)
                {
                    AddEffect(stats, baseStats, effect.EffectType, effect.EffectValue);
                }
            }
            RuneSetConfigurationService sets = ServiceRegistry.Get<RuneSetConfigurationService>();
            // Set bonuses come from the set ids RuneService reports active for the hero, each
            // resolved to one effect and value.
            foreach (int setId in ServiceRegistry.Get<RuneService>().GetActiveEquipedRunesSets(hero))
            {
                RuneSetVO set = sets.GetRuneSetFromId(setId);
                AddEffect(stats, baseStats, set.Effect, set.EffectValue);
            }
            return stats;
        }

        /// <summary>
        /// Flat effects add their value as is, and percentage effects add that share of the
        /// matching base stat. Effect types without a case leave stats unchanged.
        /// </summary>
        private static void AddEffect(HeroStatsVO stats, HeroStatsVO baseStats, RuneEffects effect, float value)
        {
            switch (effect)
            {
                case RuneEffects.HIT_POINTS:
                    stats.HitPoints += value;
                    break;
                case RuneEffects.HIT_POINTS_PERCENT:
                    // Base hit points of 1000 and a value of 12 add 120, regardless of any flat
                    // hit point bonuses added before.
                    stats.HitPoints += baseStats.HitPoints * value / 100f;
                    break;
                case RuneEffects.ATTACK_DAMAGE:
                    stats.AttackDamage += value;
                    break;
                case RuneEffects.ATTACK_DAMAGE_PERCENT:
                    stats.AttackDamage += baseStats.AttackDamage * value / 100f;
                    break;
                case RuneEffects.ABILITY_POWER:
                    stats.AbilityPower += value;
                    break;
                case RuneEffects.DEFENSE:
                    stats.Defense += value;
                    break;
                case RuneEffects.RESISTANCE:
                    stats.Resistance += value;
                    break;
                case RuneEffects.ATTACK_SPEED:
                    stats.AttackSpeed += value;
                    break;
                case RuneEffects.CRITICAL_CHANCE:
                    // Divided by 100: a value of 5 adds 0.05, not 5.
                    stats.CriticalChance += value / 100f;
                    break;
                case RuneEffects.CRITICAL_DAMAGE:
                    stats.CriticalDamage += value / 100f;
                    break;
            }
        }
    }
}
