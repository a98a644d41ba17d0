/*
 * An effect entity that runs its own React behaviour tree. After the base initialization it makes
 * sure the object has a Reactor, loads the asset at ReactData's path and sets the tick duration.
 * It then applies balancing built from ReactData at the entity's Level.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities {
    public class ReactEffectEntity : EffectEntity {
        /// <summary>
        /// Must be assigned before Initialize, because both AddReactor and the balancing step read
        /// it.
        /// </summary>
        public ReactConfigurationSO ReactData;

        private global::React.Reactor reactor;

        public override void Initialize(IEffectSpawner effectSpawner, Tools.React.Scripts.IReactDataProvider caster, ITarget target,
            bool requiresLivingTarget, float timeScale, string triggerTag) {
            base.Initialize(effectSpawner, caster, target, requiresLivingTarget, timeScale, triggerTag);

            AddReactor();

            ReactVO data = ReactData.ToReactVo();
            // This needs the reactor that AddReactor sets up, so the order of these calls must
            // stay as it is.
            Helpers.ReactBalancingHelper.ApplyBalancingData(reactor, data, Level);
        }

        private void AddReactor() {
            // An existing Reactor is reused, so a pooled object that still carries one does not
            // get a second.
            reactor = gameObject.GetComponent<global::React.Reactor>();
            if (reactor == null) {
                reactor = gameObject.AddComponent<global::React.Reactor>();
            }

            reactor.ReactAsset = ResourceManager.Get<global::React.ReactAsset>(ReactData.PathReact);
            reactor.TickDuration = ReactData.TickDuration;
        }
    }
}
