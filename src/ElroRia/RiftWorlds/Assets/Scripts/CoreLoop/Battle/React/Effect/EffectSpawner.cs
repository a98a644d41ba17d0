/*
 * Spawns pooled effect prefabs for a hero's behaviour tree at positions relative to the spawner,
 * the caster's model, the current target or a named bone. Every entity that is created
 * successfully is kept in a list so it can be recycled as a group. Each placement method works out
 * a world position and rotation and then calls CreateEffect. CreateEffect looks the name up in the
 * balancing pool, sets the layer, registers the entity through AddEffect and initializes it with a
 * time scale. Single effects leave through ReleaseEffect, while DestroyAllEffects empties the list
 * on cancel, on the next wave and when the battle stops.
 */
using System.Collections.Generic;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Tools;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;

using UnityEngine;

using VisualFX;

using Object = UnityEngine.Object;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect {
    [global::React.ReactExpose("Effect/", false, "")]
    public class EffectSpawner : ReactBehaviour, IBalancingUser<EffectBalancing>, IEffectSpawner, ICancelable {
        /// <summary>
        /// Assigned from outside; CreateEffect reads its EffectPool on every spawn, so it must be
        /// set before any spawn method runs.
        /// </summary>
        public EffectBalancing Balancing {
            get;
            set;
        }

        /// <summary>
        /// Holds the effects created by this spawner in creation order. An entry leaves through
        /// ReleaseEffect, which removes the first matching node, or through DestroyAllEffects.
        /// Subclasses hook into additions only through AddEffect.
        /// </summary>
        private readonly LinkedList<EffectEntity> activeEffects = new LinkedList<EffectEntity>();

        public void SpawnAtTransformPosition([EffectReference] string effectName, string label,
            Vector3 offset, bool stickToTransform, bool requiresLivingTarget) {
            // The offset follows the spawner's rotation but not its scale. For example, with a 90
            // degree yaw an offset of (0,0,1) lands one unit along world +X.
            Vector3 position = transform.position + transform.rotation * offset;
            // The spawner's transform is passed as the parent only when stickToTransform is true;
            // otherwise null is passed.
            CreateEffect(effectName, label, requiresLivingTarget, position, transform.rotation,
                stickToTransform ? transform : null);
        }

        public void SpawnAtHeroPosition([EffectReference] string effectName, string label,
            Vector3 offset, bool stickToHero, bool requiresLivingTarget) {
            // Precondition: reactData.ModelGameObject must be set, because its transform is read
            // directly.
            Transform heroTransform = reactData.ModelGameObject.transform;
            Vector3 position = heroTransform.position + heroTransform.rotation * offset;
            CreateEffect(effectName, label, requiresLivingTarget,
                position, heroTransform.rotation,
                stickToHero ? heroTransform : null);
        }

        public void SpawnAtTargetPosition([EffectReference] string effectName, string label,
            Vector3 offset, bool stickToTarget, bool useRelativeRotation, bool requiresLivingTarget) {
            // With no target, or when the target hero has no scene object, nothing is spawned and
            // nothing is logged.
            if (HasTarget()) {
                // The current target is cast to IBattleHeroEntity to get its in-game id, so
                // targets used here must be battle heroes.
                GameObject targetHero = HeroGameObjectManager.Instance
                    .GetHeroGameObject(((IBattleHeroEntity)CurrentTarget).InGameId);
                if (targetHero != null) {
                    Transform heroTransform = targetHero.transform;
                    Vector3 position = heroTransform.position + heroTransform.rotation * offset;
                    // Relative rotation faces from this spawner toward the target hero and stays
                    // upright through Vector3.up; otherwise the effect copies the hero's own
                    // facing.
                    Quaternion rotation = useRelativeRotation
                        ? Quaternion.LookRotation(heroTransform.position - transform.position, Vector3.up)
                        : heroTransform.rotation;

                    CreateEffect(effectName, label, requiresLivingTarget, position, rotation,
                        stickToTarget ? heroTransform : null);
                }
            }
        }

        public void SpawnAtTargetBonePosition([EffectReference] string effectName, string label,
            string boneName, Vector3 offset, bool stickToBone, bool useRelativeRotation, bool requiresLivingTarget) {
            if (HasTarget()) {
                GameObject targetHeroObj = HeroGameObjectManager.Instance
                    .GetHeroGameObject(((IBattleHeroEntity)CurrentTarget).InGameId);
                // The bone is searched by name in the target's hierarchy. A missing object or a
                // missing bone skips the spawn without a warning.
                Transform targetBone = targetHeroObj != null ? targetHeroObj.transform.FindDeepChild(boneName) : null;

                if (targetBone != null) {
                    Vector3 position = targetBone.position + targetBone.rotation * offset;
                    // Even when the effect is placed on a bone, the relative rotation aims at the
                    // hero's root position, not at the bone.
                    Quaternion rotation = useRelativeRotation
                        ? Quaternion.LookRotation(targetHeroObj.transform.position - transform.position, Vector3.up)
                        : targetBone.rotation;

                    CreateEffect(effectName, label, requiresLivingTarget, position, rotation,
                        stickToBone ? targetBone : null);
                }
            }
        }

        public void SpawnAtBonePosition([EffectReference] string effectName, string label,
            string boneName, Vector3 offset, bool stickToBone, bool requiresLivingTarget) {
            // Unlike SpawnAtHeroPosition, this finds the caster's object through
            // HeroGameObjectManager by in-game id rather than through reactData.ModelGameObject.
            GameObject heroObj = HeroGameObjectManager.Instance.GetHeroGameObject(reactData.Hero.InGameId);
            if (heroObj != null) {
                Transform boneTransform = heroObj.transform.FindDeepChild(boneName);

                if (boneTransform != null) {
                    Vector3 position = boneTransform.position + boneTransform.rotation * offset;
                    CreateEffect(effectName, label, requiresLivingTarget, position, boneTransform.rotation,
                        stickToBone ? boneTransform : null);
                } else {
                    // Only a missing bone is logged; a missing hero object returns quietly.
                    Log.Warning(LogCategory.CoreLoop, 1,
                        "Unable to spawn effect at bone " + boneName + "! Does not exist in model!");
                }
            }
        }

        /// <summary>
        /// VFX.Activate bypasses CreateEffect, so these visuals are never added to activeEffects
        /// and DestroyAllEffects does not clear them.
        /// </summary>
        public void SpawnVFXAtHeroPosition([EffectReference] string vfxName, Vector3 offset) {
            Transform heroTransform = reactData.ModelGameObject.transform;
            Vector3 position = heroTransform.position + heroTransform.rotation * offset;
            VFX.Activate(vfxName, position, heroTransform.rotation);
        }

        public void SpawnVFXAtTargetPosition([EffectReference] string vfxName,
            Vector3 offset, bool useRelativeRotation) {
            if (HasTarget()) {
                GameObject targetHeroObj = HeroGameObjectManager.Instance
                    .GetHeroGameObject(((IBattleHeroEntity)CurrentTarget).InGameId);
                if (targetHeroObj == null) {
                    return;
                }
                Transform heroTransform = targetHeroObj.transform;
                Vector3 position = heroTransform.position + heroTransform.rotation * offset;
                Quaternion rotation = useRelativeRotation
                    ? Quaternion.LookRotation(heroTransform.position - transform.position, Vector3.up)
                    : heroTransform.rotation;

                VFX.Activate(vfxName, position, rotation);
            }
        }

        public void DestroyEffect(string name) {
        }

        /// <summary>
        /// Drops the entity from tracking before its game object goes back to the pool.
        /// TimedEffectSpawner extends this to also drop the entity's timer.
        /// </summary>
        public virtual void ReleaseEffect(EffectEntity entity) {
            activeEffects.Remove(entity);
            entity.gameObject.Recycle();
        }

        public virtual void DestroyAllEffects() {
            // Drains the list from the front until it is empty, recycling each entity before its
            // node is removed.
            while (activeEffects.First != null) {
                activeEffects.First.Value.Recycle();
                activeEffects.RemoveFirst();
            }
        }

        /// <summary>
        /// Because DestroyAllEffects is virtual, cancelling also clears any extra bookkeeping that
        /// subclasses add.
        /// </summary>
        public virtual void Cancel() {
            DestroyAllEffects();
        }

        protected virtual EffectEntity CreateEffect(string effectName, string label,
            bool requiresLivingTarget, Vector3 position, Quaternion rotation, Transform parent = null) {
            Balancing.Load();

            GameObject particleObject;

            // An unknown name logs a warning and returns null. Callers therefore get null both
            // here and when the prefab has no EffectEntity.
            if (Balancing.EffectPool.TryGetValue(effectName, out particleObject)) {
                GameObject instance = particleObject.Spawn(parent, position, rotation);
                EffectEntity effectInstance = instance.GetComponent<EffectEntity>();

                // An instance without an EffectEntity is neither tracked nor initialized.
                if (effectInstance == null) {
                    Debug.LogWarning(
                        $"[EffectSpawner] {transform.name}: The spawned effect instance of '{effectName}' is null!",
                        gameObject);
                    return null;
                }

                // This is looked up by Hero's in-game id, not the target's. The object it returns
                // supplies both the layer and the animator speed below.
                GameObject targetHero = HeroGameObjectManager.Instance
                    .GetHeroGameObject(Hero.InGameId);
                // The layer is copied only while Hero is alive; otherwise the spawned instance
                // keeps whatever layer it already has.
                if (Hero.IsAlive && targetHero != null) {
                    effectInstance.gameObject.SetLayerRecursively(targetHero.layer);
                }

                // Registration happens before Initialize, so TimedEffectSpawner's expiry time is
                // counted from this moment.
                AddEffect(effectInstance);

                bool hasInitialized = false;
                if (targetHero != null) {
                    // When the hero has an AnimatorSpeedController, its speed becomes the effect's
                    // time scale, so the effect runs at the same rate as that hero's animations.
                    AnimatorSpeedController animatorSpeedController =
                        targetHero.GetComponent<CharacterConfigurator>().AnimatorSpeedController;
                    if (animatorSpeedController != null) {
                        effectInstance.Initialize(this, reactData, reactData.Target, requiresLivingTarget,
                            animatorSpeedController.GetAnimatorSpeed(), label);
                        hasInitialized = true;
                    }
                }

                // Fallback used when the hero object is missing or has no speed controller: the
                // battle time scale for reactData.Hero.
                if (!hasInitialized) {
                    effectInstance.Initialize(this, reactData, reactData.Target, requiresLivingTarget,
                        ServiceRegistry.Get<BattleTimeService>().GetTimeScaleForHero(reactData.Hero.InGameId), label);
                }

                // Warp keeps a NavMeshAgent's simulated position in step with the spawn point.
                if (effectInstance.GetComponent<UnityEngine.NavMeshAgent>()) {
                    effectInstance.GetComponent<UnityEngine.NavMeshAgent>().Warp(position);
                }

                return effectInstance;
            } else {
                Debug.LogWarning(
                    $"[EffectSpawner] {transform.name} tried to spawn an effect called '{effectName}' which could not be found!",
                    gameObject);
            }

            return null;
        }

        /// <summary>
        /// The base class only appends to activeEffects; TimedEffectSpawner also schedules an
        /// expiry time here.
        /// </summary>
        protected virtual void AddEffect(EffectEntity effectInstance) {
            activeEffects.AddLast(effectInstance);
        }

        /// <summary>
        /// Each new wave starts without leftover effects from this spawner.
        /// </summary>
        private void OnNextWaveStarted() {
            DestroyAllEffects();
        }

        private void OnBattleEnded() {
            DestroyAllEffects();
        }

        /// <summary>
        /// Listeners are added on enable and removed on disable in matching pairs. A disabled
        /// spawner therefore gets no wave or battle-end signals, and re-enabling it does not
        /// register the handlers twice.
        /// </summary>
        private void OnEnable() {
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnNextWaveStarted);
            SignalRegistry.Get<StopBattleSignal>().AddListener(OnBattleEnded);
        }

        private void OnDisable() {
            SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(OnNextWaveStarted);
            SignalRegistry.Get<StopBattleSignal>().RemoveListener(OnBattleEnded);
        }

	}
}
