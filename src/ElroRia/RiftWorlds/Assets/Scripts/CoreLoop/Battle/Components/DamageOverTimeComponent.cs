/*
 * Deals repeated damage to a target. Init stores the damage, scaling, duration, interval and type,
 * and the base Setup supplies the owner and target. Each frame advances two timers until the
 * target dies or the duration runs out.
 */
using System.Collections;
using React;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components
{
    public class DamageOverTimeComponent : BaseBattleComponent
    {
        private float currentDuration;
        private float currentInterval;
        private DamageTypes damageType;
        private float interval;
        private float damage;
        private float duration;
        private float scalingFactor;
        
        public void Init(float damage, float scalingFactor, float duration, float interval, DamageTypes type)
        {
            this.interval = interval;
            this.damage = damage;
            this.duration = duration;
            this.damageType = type;
            this.scalingFactor = scalingFactor;
        }
        public override void Reset()
        {
        }

        protected override void DeltaUpdate(float deltaTime)
        {
            currentDuration += deltaTime;
            currentInterval += deltaTime;

            // At most one tick fires per frame, and resetting to 0 drops any overshoot. With an
            // interval of 1 and frames of 0.4s, the timer reads 0.4, 0.8, 1.2, ticks, then
            // restarts from 0. An interval of 0 ticks every frame.
            if (Target.IsAlive && currentInterval >= interval)
            {
                StartCoroutine(Tick());
                currentInterval = 0;
            }

            // Checked after the tick, so a tick can still fire on the frame the duration ends.
            if (!Target.IsAlive || currentDuration >= duration)
            {
                DestroySelf();
            }
        }

        private IEnumerator Tick()
        {
            AttackVO attackVo = ServiceRegistry.Get<DamageCalculationService>().CreateAttack(Target, Owner, AttackTypes.Ability, damageType, damage, scalingFactor);
            ReactEvent.Send(new HeroReceivedAttackEvent{ AttackVo = attackVo });
            // The React event goes out first and the damage signal one frame later, both with the
            // same attack object.
            yield return null;
            SignalRegistry<AttackVO>.Get<ApplyDamageSignal>().Dispatch(attackVo);
        }
    }
}
