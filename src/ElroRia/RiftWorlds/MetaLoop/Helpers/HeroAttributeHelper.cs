/*
 * Turns float hero stats into whole numbers for display, always rounding up with Mathf.CeilToInt;
 * the two critical stats are multiplied by 100 first.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Helpers
{
    using RiftWorldsClient.Hero.VOs;
    using UnityEngine;

    public static class HeroAttributeHelper
    {
        public static int GetDefense(HeroStatsVO heroStats)
        {
            // Rounds up, not to nearest: 41.2 becomes 42 and -1.5 becomes -1.
            return Mathf.CeilToInt(heroStats.Defense);
        }

        public static int GetDamagePerAttack(HeroStatsVO heroStats)
        {
            return Mathf.CeilToInt(heroStats.AttackDamage);
        }

        public static int GetHitpoints(HeroStatsVO heroStats)
        {
            return Mathf.CeilToInt(heroStats.HitPoints);
        }

        public static int GetResistance(HeroStatsVO heroStats)
        {
            return Mathf.CeilToInt(heroStats.Resistance);
        }

        public static int GetAbilityPower(HeroStatsVO heroStats)
        {
            return Mathf.CeilToInt(heroStats.AbilityPower);
        }

        public static int GetAttackSpeed(HeroStatsVO heroStats)
        {
            return Mathf.CeilToInt(heroStats.AttackSpeed);
        }

        public static int GetCriticalChance(HeroStatsVO heroStats)
        {
            // Scaled before rounding, so a fraction of 0.153 becomes 15.3 and then 16.
            // GetCriticalDamage scales the same way, turning 1.5 into 150.
            return Mathf.CeilToInt(heroStats.CriticalChance * 100);
        }

        public static int GetCriticalDamage(HeroStatsVO heroStats)
        {
            return Mathf.CeilToInt(heroStats.CriticalDamage * 100);
        }
    }
}
