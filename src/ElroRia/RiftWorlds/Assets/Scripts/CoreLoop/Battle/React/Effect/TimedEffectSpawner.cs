/*
 * Extends EffectSpawner so each tracked effect is also released automatically a fixed duration
 * after it is added. A timed list is kept in step with the base list on add, release and clear.
 */
using System.Collections.Generic;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect {
    public class TimedEffectSpawner : EffectSpawner, IBalancingUser<DurationBalancing> {
        /// <summary>
        /// The interface exposes only a setter. durationBalancing must be assigned before the first
        /// spawn, because AddEffect reads its Duration.
        /// </summary>
        DurationBalancing IBalancingUser<DurationBalancing>.Balancing {
            set {
                durationBalancing = value;
            }
        }

        private DurationBalancing durationBalancing;

        private TimedList<EffectEntity> timeList = new TimedList<EffectEntity>();

        protected override void AddEffect(EffectEntity effectInstance) {
            base.AddEffect(effectInstance);

            // The expiry is an absolute game time. For example, an effect added at 12.0 with a
            // Duration of 3 is scheduled for 15.0.
            timeList.Add(Time.time + durationBalancing.Duration, effectInstance);
        }

        public override void ReleaseEffect(EffectEntity entity) {
            base.ReleaseEffect(entity);
            timeList.Remove(entity);
        }

        public override void DestroyAllEffects() {
            base.DestroyAllEffects();
            timeList.Clear();
        }

        private void Update() {
            // Each entity that the timed list returns for the current time goes through
            // ReleaseEffect, which also removes it from the timed list.
            foreach (EffectEntity entity in timeList.GetElements(Time.time)) {
                ReleaseEffect(entity);
            }
        }


    }
}
