/*
 * Loads a hero prefab asynchronously by config id, spawns it as a child, and remembers the latest
 * shadow, animation set, animation state and layer requests so they can be applied once a model
 * exists. StartLoad records the id, switches to Loading, discards any earlier loader and starts a
 * new one. Its callback, OnModelLoaded, spawns the model right away if the object is active, and
 * otherwise stores the prefab for OnEnable. Each setter applies its value to the current character
 * when one exists and always stores it, and ReapplySettings replays the stored values after a
 * spawn or enable. ClearHero goes back to Empty and recycles or destroys the current character.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.Helpers.Unity;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using System.Collections;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Heroes
{
    public class AsyncHeroModel : MonoBehaviour, ICoroutineHandler, ICharacterModel
    {
        /// <summary>
        /// Tracks the load: Empty after ClearHero or Awake, Loading after StartLoad, Loaded once
        /// the callback has run for the current request.
        /// </summary>
        enum AsyncHeroModelState
        {
            Empty,
            Loading,
            Loaded
        }

        public int HeroConfigId { get; private set; }
        public CharacterConfigurator character
        {
            get
            {
                return currentCharacter;
            }
        }

        /// <summary>
        /// When true, models are created through the factory with pooling and recycled on
        /// ClearHero; when false they are destroyed and unused assets are unloaded.
        /// </summary>
        public bool PoolLoadedModels;

        AsyncHeroModelState state;
        IHeroGameObjectFactory heroFactory;
        CharacterConfigurator currentCharacter;

        /// <summary>
        /// Last requested settings, replayed by ReapplySettings; ClearHero does not reset them, so
        /// they carry over to the next hero.
        /// </summary>
        HeroAnimationStates nextState;
        bool nextShadowState;
        AnimationSetNames nextAnimationSet;
        string nextLayer;

        ASyncAssetLoader<GameObject> activeAssetLoader;
        GameObject pendingPrefab;

        private void Awake()
        {
            // -1 marks "no hero", so any real config id passed to SetHero differs from it and
            // starts a load.
            HeroConfigId = -1;
            state = AsyncHeroModelState.Empty;

            heroFactory = new HeroGameObjectFactory();

            ResetState();
        }

        public void ClearHero()
        {
            HeroConfigId = -1;
            state = AsyncHeroModelState.Empty;

            if (currentCharacter != null)
            {
                if (PoolLoadedModels)
                {
                    currentCharacter.Recycle();
                }
                else
                {
                    Destroy(currentCharacter.gameObject);
                    Resources.UnloadUnusedAssets();
                }

                currentCharacter = null;
            }
        }

        public void ResetState()
        {
            nextLayer = string.Empty;
            nextState = HeroAnimationStates.Idle;
            nextShadowState = false;
            nextAnimationSet = AnimationSetNames.Menu;
        }

        public void StartLoad(int configId)
        {
            HeroConfigId = configId;
            state = AsyncHeroModelState.Loading;
            pendingPrefab = null;

            if (activeAssetLoader != null)
            {
                activeAssetLoader.DiscardLoading();
            }

            HeroConfigurationVO heroConfig = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(HeroConfigId);
            activeAssetLoader = new ASyncAssetLoader<GameObject>(this, heroConfig.Externals.PathPrefab, OnModelLoaded);
        }

        void OnModelLoaded(GameObject heroPrefab)
        {
            // Callbacks arriving after ClearHero has set Empty are ignored, so a cleared model is
            // not respawned.
            if (state == AsyncHeroModelState.Loading)
            {
                state = AsyncHeroModelState.Loaded;
                // An inactive object does not spawn the model; the prefab is kept until OnEnable.
                if (gameObject.activeInHierarchy)
                {
                    currentCharacter = SpawnHeroModel(heroPrefab);

                    ReapplySettings();
                }
                else
                {
                    pendingPrefab = heroPrefab;
                }
            }
            // Cleared in every case, so the next StartLoad has no loader to discard.
            activeAssetLoader = null;
        }

        private void OnEnable()
        {
            if (state == AsyncHeroModelState.Loaded && pendingPrefab != null)
            {
                currentCharacter = SpawnHeroModel(pendingPrefab);
                pendingPrefab = null;
            }
            // Runs on every enable, even with no character; the setters then only store their
            // values.
            ReapplySettings();
        }

        private void ReapplySettings()
        {
            SetShadowVisibility(nextShadowState);
            ApplyAnimationSet(nextAnimationSet);
            PlayAnimation(nextState);
            SetLayer(nextLayer);
        }

        private CharacterConfigurator SpawnHeroModel(GameObject heroPrefab)
        {
            CharacterConfigurator character = heroFactory.Create(heroPrefab, HeroConfigId, PoolLoadedModels);
            character.transform.SetParent(transform, false);

            BasicTrigger trigger = character.gameObject.RequireComponent<BasicTrigger>();
            // Starts the persistent effects on the trigger, which is added if it is missing, so
            // they run as soon as the model appears.
            trigger.TriggerStart("CONST_AllPersistantEffects");

            character.AnimatorStateController.PlayState(HeroAnimationStates.Idle);
            // Scale is forced to one after parenting, so the holder's transform alone decides the
            // on-screen size.
            character.transform.localScale = Vector3.one;

            return character;
        }

        public void SetLayer(string layerName)
        {
            if (currentCharacter != null)
            {
                ILayerProvider layerProvider = ExternalDependenciesRegistry.Get<ILayerProvider>();
                // A null or empty layer name resolves to "Heroes".
                int layerId = layerProvider.GetLayerByName(string.IsNullOrEmpty(layerName) ? "Heroes" : layerName);
                currentCharacter.gameObject.SetLayerRecursively(layerId);
            }

            // The raw name is stored, so an empty value stays empty and resolves to "Heroes" again
            // on every replay.
            nextLayer = layerName;
        }

        public void PlayAnimation(HeroAnimationStates newState)
        {
            if (currentCharacter != null)
            {
                currentCharacter.AnimatorStateController.PlayState(newState);
            }

            nextState = newState;
        }

        public void ApplyAnimationSet(AnimationSetNames setName)
        {
            if (currentCharacter != null)
            {
                currentCharacter.HeroAnimator.ApplyAnimationSet(setName);
            }

            nextAnimationSet = setName;
        }

        public void SetShadowVisibility(bool showShadow)
        {
            if (currentCharacter != null)
            {
                currentCharacter.SetShadowVisibility(showShadow);
            }

            nextShadowState = showShadow;
        }

        Coroutine ICoroutineHandler.StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine);
        }

        void ICoroutineHandler.StopCoroutine(IEnumerator routine)
        {
            StopCoroutine(routine);
        }

        void ICoroutineHandler.StopCoroutine(Coroutine routine)
        {
            StopCoroutine(routine);
        }
    }    
}
