using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service
{
    /// <summary>
    /// A hero's stats: its configuration's base stats scaled by the progression's attribute modifier for
    /// its star value and level. Speeds and critical stats do not scale.
    /// </summary>
    public class HeroStatsService
    {
        public HeroStatsVO GetBaseHeroStats(int configId, int starValue, int level)
        {
            HeroBalancingConfigurationVO balancing = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(configId).Balancing;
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
        /// The stats the hero fights with.
        /// </summary>
        public HeroStatsVO GetHeroStats(HeroVO hero)
        {
            return GetBaseHeroStats(hero);
        }
    }
}
