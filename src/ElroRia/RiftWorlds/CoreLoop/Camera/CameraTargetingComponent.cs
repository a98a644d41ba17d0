/*
 * Keeps the camera target lists in step with the heroes on the battlefield. On OnCameraStart it
 * clears both lists and adds each spawned hero's GameObject to the strategic camera composer. Only
 * the turn owner's heroes are also added to the TargetCenteralizer. When a hero dies, its
 * transform is taken out of both lists, and the static Instance holds the single component set in
 * Awake.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Tools.RWCam.Scripts;
using Vectrosity;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Camera
{
    public class CameraTargetingComponent : MonoBehaviour
    {
        public static CameraTargetingComponent Instance { get; private set; }

        private TargetCenteralizer targetCenteralizer;
        public int CurrentTargetId { get; set; }

        public TargetCenteralizer TargetCenteralizer
        {
            get
            {
                // The centralizer is found lazily. The first access looks for a TargetCenteralizer
                // among the children and, if none is found, adds a child named TargetsCenter that
                // carries one.
                if (targetCenteralizer == null)
                {
                    targetCenteralizer = GetComponentInChildren<TargetCenteralizer>();
                    if (targetCenteralizer == null)
                    {
                        GameObject go = new GameObject("TargetsCenter");
                        go.transform.SetParent(transform);
                        targetCenteralizer = go.AddComponent<TargetCenteralizer>();
                    }
                }
                return targetCenteralizer;
            }
        }

        public void OnEnable()
        {
            CameraMediator.OnCameraStart += OnBattleStart;
            SignalRegistry<CameraSet, bool>.Get<CameraFocusTargetSignal>().AddListener(OnFocusTarget);
            SignalRegistry<HeroHealthChangedVO>.Get<HeroDiedSignal>().AddListener(OnHeroDied);
        }

        public void OnDisable()
        {
            CameraMediator.OnCameraStart -= OnBattleStart;
            SignalRegistry<CameraSet, bool>.Get<CameraFocusTargetSignal>().RemoveListener(OnFocusTarget);
            SignalRegistry<HeroHealthChangedVO>.Get<HeroDiedSignal>().RemoveListener(OnHeroDied);
        }

        public void OnBattleStart()
        {
            // Clearing first keeps a second battle start from leaving heroes of an earlier battle
            // in either list.
            ClearActors();
            InternalList<IBattleHeroEntity> spawnedEntities = ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>();
            for (int i = 0; i < spawnedEntities.Count; i++)
            {
                // Team is compared against TurnOwner, so opponent heroes are followed by the
                // strategic camera but left out of the centralizer.
                bool isPlayerActor = spawnedEntities[i].Team == Teams.TurnOwner;
                int heroInGameId = spawnedEntities[i].InGameId;
                GameObject heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject(heroInGameId);
                AddActor(heroGameObject.transform, isPlayerActor);
            }
        }

        public void ClearActors()
        {
            TargetCenteralizer.Targets.Clear();
            CameraGameObjectProvider.Instance.StrategicCamera.CameraComposer.targets.ClearTargets();
        }

        public void AddActor(Transform actorTransform, bool isPlayerActor)
        {
            if (isPlayerActor)
            {
                TargetCenteralizer.Targets.Add(actorTransform);
            }
            CameraGameObjectProvider.Instance.StrategicCamera.CameraComposer.targets.Add(actorTransform);
        }

        private void OnFocusTarget(CameraSet set, bool active)
        {
        }

        private void OnHeroDied(HeroHealthChangedVO heroHealthChangedVo)
        {
            // If the manager no longer has the hero's GameObject, neither list is touched.
            GameObject heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject(heroHealthChangedVo.TargetIngameId);

            if (heroGameObject == null)
            {
                return;
            }

            Transform heroTransform = heroGameObject.transform;

            if (TargetCenteralizer.Targets.Contains(heroTransform))
            {
                TargetCenteralizer.Targets.Remove(heroTransform);
            }
            // The transform is removed from the composer list whether or not the hero was a turn
            // owner target.
            CameraGameObjectProvider.Instance.StrategicCamera.CameraComposer.targets.Remove(heroTransform);
        }

        private void Awake()
        {
            // A second component throws here instead of replacing Instance, so the first one stays
            // in Instance.
            if (Instance != null)
            {
                throw new System.Exception("More than one CameraTargetingComponent in the scene!");
            }

            Instance = this;
        }
    }
}
