/*
 * Controls a pooled particle effect's playback and lifetime. Awake caches every child
 * ParticleSystem and, when configuration data is linked, adds trigger components. Initialize
 * stores the spawner, target and tag, then sets the playback speed on every cached system and
 * child animator. Update returns the object through the spawner's ReleaseEffect when a required
 * target dies or, with auto-destroy on, when no non-looping system is still alive. Reset restarts
 * the cached systems for reuse, and UpdateLayer chooses the render layer based on whether an
 * ultimate is running.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Triggers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect {
    public class ParticleEffect : MonoBehaviour {
        [Tooltip("Direct link to data. Used primarily for triggers.")] [SerializeField]
        private ParticleConfigurationSO particleData;

        public string TriggerTag {
            get {
                return triggerTag;
            }
        }

        private string triggerTag;
        private IParticleSpawner spawner;

        private bool requiresLivingTarget;
        private ITriggerTarget target;

        private ParticleSystem[] particleSystems;

        private bool autoDestroy;
        private TriggerEffectVisiblity triggerEffectVisiblity;

        private void Awake() {
            // Cached once here. Reset, Initialize and Update all use this array, so they depend on
            // Awake having run.
            particleSystems = GetComponentsInChildren<ParticleSystem>();

            if (particleData != null) {
                Animator[] animators = GetComponentsInChildren<Animator>();
                // Trigger components are added only when at least one child Animator exists;
                // without animators, particleData is not used here.
                if (animators.Length > 0) {
                    for (int i = 0; i < animators.Length; i++) {
                        animators[i].gameObject.RequireComponent<AnimationTrigger>();
                    }

                    TriggerHelper.AddTriggerComponents(this.gameObject, particleData.Triggers);
                    TriggerHelper.AddDefaultParticleTriggers(this.gameObject);
                }
            }
        }

        public void Reset() {
            int length = particleSystems.Length;
            for (int i = 0; i < length; i++) {
                ParticleSystem particleSystem = particleSystems[i];

                // Passing false skips children, because every child system is already in the
                // cached array and handled separately.
                particleSystem.Clear(false);
                particleSystem.Play(false);
            }
        }

        public void SetAutoDestroy(bool newValue) {
            autoDestroy = newValue;
        }

        public void Initialize(IParticleSpawner particleSpawner, ITriggerTarget effectTarget, ITriggerTarget effectSource,
            bool requireLiving, string trigger) {
            triggerTag = trigger;
            spawner = particleSpawner;
            target = effectTarget;
            requiresLivingTarget = requireLiving;

            float effectPlayBackSpeed;
            var ultimateSkillService = ServiceRegistry.Get<UltimateSkillService>();
            bool isInUltimate = ultimateSkillService.IsUltimateSkillRunning();
            // The source's time scale is used only while an ultimate is running and the source is
            // the hero casting it.
            bool isSourceInUltimate = isInUltimate && effectSource != null &&
                                      effectSource.IngameId == ultimateSkillService.GetRunningUltimateSkill().Hero.InGameId;

            // For example, a casting source at time scale 0.2 plays the effect at 0.2 even if its
            // target runs at 1. Otherwise the target's scale is used, or 1 when there is no
            // target.
            if (isSourceInUltimate) {
                effectPlayBackSpeed = effectSource.TimeScale;
            } else if (effectTarget != null) {
                effectPlayBackSpeed = effectTarget.TimeScale;
            } else {
                effectPlayBackSpeed = 1f;
            }

            int length = particleSystems.Length;
            for (int i = 0; i < length; i++) {
                ParticleSystem particleSystem = particleSystems[i];
                // Hierarchy scaling makes each system take the scale of its parent transforms.
                particleSystem.scalingMode = ParticleSystemScalingMode.Hierarchy;
                particleSystem.playbackSpeed = effectPlayBackSpeed;

                LinkedMeshRenderer renderer = particleSystem.GetComponent<LinkedMeshRenderer>();
                // Linking the mesh needs a target; the LinkedMeshRenderer then emits from that
                // target hero's skinned mesh.
                if (renderer != null && effectTarget != null) {
                    GameObject targetHero = HeroGameObjectManager.Instance
                        .GetHeroGameObject(effectTarget.IngameId);
                    renderer.SetMeshFromGameObject(targetHero);
                }
            }

            Animator[] animators = GetComponentsInChildren<Animator>();
            for (int i = 0; i < animators.Length; ++i) {
                // Animators inside the effect run at the same speed as its particles.
                animators[i].speed = effectPlayBackSpeed;
            }
        }

        public void SetLayerParams(TriggerEffectVisiblity newVisiblity) {
            this.triggerEffectVisiblity = newVisiblity;
        }

        public void UpdateLayer(bool isInsideUltimate) {
            ILayerProvider layerProvider = ExternalDependenciesRegistry.Get<ILayerProvider>();
            int layerIndex = layerProvider.GetLayerByName("Heroes");
            // The Heroes layer is the default. AlwaysVisible is used only inside an ultimate, and
            // only for effects marked AlwaysVisible through SetLayerParams.
            if (isInsideUltimate && triggerEffectVisiblity == TriggerEffectVisiblity.AlwaysVisible) {
                layerIndex = layerProvider.GetLayerByName("AlwaysVisible");
            }

            gameObject.SetLayerRecursively(layerIndex);
        }

        private void Update() {
            // A dead required target releases the effect at once and skips the auto-destroy check
            // for this frame.
            if (requiresLivingTarget && target != null && !target.IsAlive) {
                ReleaseFromSpawner();
                return;
            }

            // Autodestroy if the particle plays out
            if (autoDestroy && particleSystems.Length > 0) {
                int particleSystemsLength = particleSystems.Length;
                // The flag is set when a non-looping system is still alive, which ends the scan,
                // and the effect is released only if the flag stays false. Looping systems are
                // skipped, so an effect whose systems all loop is released on its first
                // auto-destroy check.
                bool allParticlesHaveFinishedPlaying = false;
                for (int i = 0; i < particleSystemsLength; i++) {
                    if (particleSystems[i].loop) {
                        continue;
                    }

                    if (particleSystems[i].IsAlive(false)) {
                        allParticlesHaveFinishedPlaying = true;
                        break;
                    }
                }

                if (!allParticlesHaveFinishedPlaying) {
                    ReleaseFromSpawner();
                }
            }
        }

        /// <summary>
        /// Uses the spawner stored by Initialize, so Initialize must run before any release.
        /// </summary>
        private void ReleaseFromSpawner() {
            spawner.ReleaseEffect(this);
        }

    }
}
