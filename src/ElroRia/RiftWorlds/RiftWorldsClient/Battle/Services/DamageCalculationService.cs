using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using UnityEngine;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// Works out the damage of attacks and applies it. An attack deals its flat damage plus the
    /// attacker's attack damage times its factor; a critical hit, at the attacker's critical chance,
    /// multiplies it by the attacker's critical damage. The target's defense reduces normal and physical
    /// damage, its resistance magic damage, each by 100 / (100 + value); true damage is not reduced.
    /// Applied, the damage lowers the target's health down to 0, unless the attack was blocked or the
    /// target is invincible or dead.
    /// </summary>
    public class DamageCalculationService
    {
        public DamageCalculationService()
        {
            SignalRegistry<AttackVO>.Get<ApplyDamageSignal>().AddListener(ApplyDamage);
        }

        public AttackVO CreateAttack(ITarget target, IAttacker attacker, AttackTypes attackType, DamageTypes damageType, float initialDamageAmount, float damageFactor)
        {
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            HeroAdapter attackingHero = heroSpawnService.GetHero<HeroAdapter>(attacker.InGameId);
            HeroAdapter targetHero = heroSpawnService.GetHero<HeroAdapter>(target.InGameId);

            float damage = initialDamageAmount + attackingHero.AttackDamage.GetFinalValue() * damageFactor;
            bool criticalHit = Random.value < attackingHero.Stats.CriticalChance;
            if (criticalHit)
            {
                damage *= attackingHero.Stats.CriticalDamage;
            }

            return new AttackVO
            {
                AttackerId = attacker.InGameId,
                TargetId = target.InGameId,
                AttackType = attackType,
                DamageType = damageType,
                DamageAmount = damage * GetDamageReduction(targetHero, damageType),
                CriticalHit = criticalHit
            };
        }

        /// <summary>
        /// Sets the target's health to the attack's amount.
        /// </summary>
        public void SetHealth(AttackVO attackVo)
        {
            HeroAdapter target = ServiceRegistry.Get<HeroSpawnService>().GetHero<HeroAdapter>(attackVo.TargetId);
            ChangeHealth(target, attackVo, target.Health - attackVo.DamageAmount);
        }

        private void ApplyDamage(AttackVO attackVo)
        {
            HeroAdapter target = ServiceRegistry.Get<HeroSpawnService>().GetHero<HeroAdapter>(attackVo.TargetId);
            if (attackVo.Blocked || target == null || !target.IsAlive || target.IsInvincible)
            {
                return;
            }
            ChangeHealth(target, attackVo, attackVo.DamageAmount);
        }

        private static void ChangeHealth(HeroAdapter target, AttackVO attackVo, float amount)
        {
            target.Health = Mathf.Max(target.Health - amount, 0f);

            HeroHealthChangedVO change = new HeroHealthChangedVO
            {
                AttackerIngameId = attackVo.AttackerId,
                TargetIngameId = attackVo.TargetId,
                AttackType = attackVo.AttackType,
                DamageType = attackVo.DamageType,
                Amount = amount,
                CriticalHit = attackVo.CriticalHit
            };
            target.LastReceivedAttack = change;
            HeroAdapter attacker = ServiceRegistry.Get<HeroSpawnService>().GetHero<HeroAdapter>(attackVo.AttackerId);
            if (attacker != null)
            {
                attacker.LastAttack = change;
            }

            SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().Dispatch(change);
            if (!target.IsAlive)
            {
                SignalRegistry<HeroHealthChangedVO>.Get<HeroDiedSignal>().Dispatch(change);
            }
        }

        private static float GetDamageReduction(HeroAdapter target, DamageTypes damageType)
        {
            switch (damageType)
            {
                case DamageTypes.Normal:
                case DamageTypes.Physical:
                    return 100f / (100f + target.Stats.Defense);
                case DamageTypes.Magic:
                    return 100f / (100f + target.Stats.Resistance);
                default:
                    return 1f;
            }
        }
    }
}
