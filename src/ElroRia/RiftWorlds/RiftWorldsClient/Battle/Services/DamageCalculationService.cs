using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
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
    /// Works out the damage of attacks and heals and applies them. An attack deals its flat damage plus
    /// the attacker's attack damage (ability power for magic damage) times its factor; a critical hit, at
    /// the attacker's critical chance, multiplies it by the attacker's critical damage. The target's
    /// defense reduces normal and physical damage, its resistance magic damage, each by
    /// 100 / (100 + value); true damage is not reduced. Applied, the damage lowers the target's health
    /// down to 0, unless the attack was blocked or the target is invincible or dead. A heal gives back its
    /// amount plus the healer's ability power times its factor, up to the target's full health, to a
    /// living target.
    /// </summary>
    public class DamageCalculationService
    {
        public DamageCalculationService()
        {
            SignalRegistry<AttackVO>.Get<ApplyDamageSignal>().AddListener(ApplyDamage);
            SignalRegistry<HealVO>.Get<ApplyHealSignal>().AddListener(ApplyHeal);
        }

        public AttackVO CreateAttack(ITarget target, IAttacker attacker, AttackTypes attackType, DamageTypes damageType, float initialDamageAmount, float damageFactor)
        {
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            HeroAdapter attackingHero = heroSpawnService.GetHero<HeroAdapter>(attacker.InGameId);
            HeroAdapter targetHero = heroSpawnService.GetHero<HeroAdapter>(target.InGameId);

            BattleFloatAttribute scaling = damageType == DamageTypes.Magic ? attackingHero.AbilityPower : attackingHero.AttackDamage;
            float damage = initialDamageAmount + scaling.GetFinalValue() * damageFactor;
            bool criticalHit = Random.value < attackingHero.CriticalChance.GetFinalValue();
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
        /// A heal of the target by the healer.
        /// </summary>
        public HealVO CreateHeal(ITarget target, HeroAdapter healer, float healAmount, float abilityPowerFactor)
        {
            return new HealVO
            {
                SourceId = healer.InGameId,
                TargetId = target.InGameId,
                HealAmount = healAmount + healer.AbilityPower.GetFinalValue() * abilityPowerFactor
            };
        }

        /// <summary>
        /// The health the hero draws from a source (the target its life steal hit, or itself): it heals
        /// the hero by the amount.
        /// </summary>
        public HealVO CreateHeal(ITarget source, HeroAdapter hero, float healAmount)
        {
            return new HealVO { SourceId = source.InGameId, TargetId = hero.InGameId, HealAmount = healAmount };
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

        /// <summary>
        /// A heal is a change of health by minus its amount, of the kind HEAL; it is no hit, so it leaves the
        /// heroes' last attacks as they were.
        /// </summary>
        private void ApplyHeal(HealVO healVo)
        {
            HeroAdapter target = ServiceRegistry.Get<HeroSpawnService>().GetHero<HeroAdapter>(healVo.TargetId);
            if (target == null || !target.IsAlive)
            {
                return;
            }
            float amount = Mathf.Min(healVo.HealAmount, target.BaseHealth - target.Health);
            target.Health += amount;
            SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().Dispatch(new HeroHealthChangedVO
            {
                AttackerIngameId = healVo.SourceId,
                TargetIngameId = healVo.TargetId,
                AttackType = AttackTypes.HEAL,
                Amount = -amount
            });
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
                    return 100f / (100f + target.Defense.GetFinalValue());
                case DamageTypes.Magic:
                    return 100f / (100f + target.Resistance.GetFinalValue());
                default:
                    return 1f;
            }
        }
    }
}
