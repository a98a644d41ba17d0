using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using UnityEngine;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service
{
    /// <summary>
    /// How a hero's attack speed shortens its skills' cooldowns: a hero of the default attack speed
    /// keeps them, a faster one divides them by how much faster it is, up to the maximal attack speed
    /// and never below the minimal cooldown multiplier.
    /// </summary>
    public class AttackSpeedService
    {
        /// <summary>
        /// How much faster than the default attack speed the hero attacks now, up to the maximal attack
        /// speed; the speed of its attack animations.
        /// </summary>
        public float GetAttackSpeedMultiplier(HeroAdapter hero)
        {
            float defaultAttackSpeed;
            float maximalAttackSpeed;
            float minimalCooldownMultiplier;
            ExternalDependenciesRegistry.Get<IBattleSystemConfigurationProvider>().GetAttackSpeedData(out defaultAttackSpeed, out maximalAttackSpeed, out minimalCooldownMultiplier);
            return Mathf.Min(hero.AttackSpeed.GetFinalValue(), maximalAttackSpeed) / defaultAttackSpeed;
        }

        public float GetCooldownMultiplier(float attackSpeed)
        {
            float defaultAttackSpeed;
            float maximalAttackSpeed;
            float minimalCooldownMultiplier;
            ExternalDependenciesRegistry.Get<IBattleSystemConfigurationProvider>().GetAttackSpeedData(out defaultAttackSpeed, out maximalAttackSpeed, out minimalCooldownMultiplier);
            return Mathf.Max(defaultAttackSpeed / Mathf.Min(attackSpeed, maximalAttackSpeed), minimalCooldownMultiplier);
        }
    }
}
