/*
 * Connects battle and camera signals to a CameraTriggerAI on the same object, which decides which
 * hero bone the camera cuts to. When a battle starts, it clears the actor pool and registers each
 * spawned hero with a list of bone attachments. Team one heroes take bones and priorities from the
 * camera configuration service, other heroes take the empty configuration, and each hero also gets
 * the ultimate bone at priority 0. Skill, ultimate, cut-to-actor and camera-trigger signals become
 * TriggerActor calls. Cuts that the trigger AI picks reach CameraView.CutCamera through its
 * ActorCut event, and the end of CameraView's cooldown calls FinishCut.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.CoreLoop.Battle.AI;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Camera
{
    public class CameraAIComponent : MonoBehaviour
    {
        /// <summary>
        /// Bone added to every actor and targeted by TriggerActorUltimate for ultimate-skill cuts.
        /// </summary>
        private const string UltimateSkillCameraBone = "CameraUltimateBone";
        private const string cameraBone01 = "CameraBone01";
        private const string cameraBone02 = "CameraBone02";

        private CameraTriggerAI _cameraTriggerAI;
        
        /// <summary>
        /// The first access adds the component through RequireComponent and subscribes OnActorCut.
        /// Later accesses reuse the cached field, so the handler is subscribed only once.
        /// </summary>
        private CameraTriggerAI cameraTriggerAI
        {
            get
            {
                if (_cameraTriggerAI == null)
                {
                    _cameraTriggerAI = gameObject.RequireComponent<CameraTriggerAI>();
                    _cameraTriggerAI.ActorCut += OnActorCut;
                }
                return _cameraTriggerAI;
            }
        }

        public void OnEnable()
        {
            SignalRegistry.Get<BattleStartSuccessSignal>().AddListener(OnBattleStart);
            SignalRegistry<IReactSkillEntity>.Get<SkillActivatedSignal>().AddListener(OnSkillActivated);
            SignalRegistry<int, string, bool>.Get<CutCameraToActorSignal>().AddListener(OnCutCameraToActor);
            SignalRegistry<CameraTriggerVO>.Get<CameraTriggerSignal>().AddListener(OnCameraTrigger);
            SignalRegistry<IReactSkillEntity>.Get<SkillActivatedSignal>().AddListener(OnSkillActivated);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().AddListener(OnUltimateSkillActivated);
            // CameraView must be on this same object; it is also fetched in OnDisable and
            // OnActorCut.
            GetComponent<CameraView>().CutCooldownFinished += OnCutCooldownFinished;
            // Each enable starts with an empty actor pool. This is usually the first access to
            // cameraTriggerAI, so it also hooks up the cut event.
            ClearActors();
        }

        public void OnDisable()
        {
            SignalRegistry.Get<BattleStartSuccessSignal>().RemoveListener(OnBattleStart);
            SignalRegistry<IReactSkillEntity>.Get<SkillActivatedSignal>().RemoveListener(OnSkillActivated);
            SignalRegistry<int, string, bool>.Get<CutCameraToActorSignal>().RemoveListener(OnCutCameraToActor);
            SignalRegistry<CameraTriggerVO>.Get<CameraTriggerSignal>().RemoveListener(OnCameraTrigger);
            SignalRegistry<IReactSkillEntity>.Get<SkillActivatedSignal>().RemoveListener(OnSkillActivated);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().RemoveListener(OnUltimateSkillActivated);
            GetComponent<CameraView>().CutCooldownFinished -= OnCutCooldownFinished;
        }

        private void OnBattleStart()
        {
            // Clearing first stops actors from an earlier battle from staying in the pool.
            ClearActors();
            var cameraConfigurationService = ServiceRegistry.Get<CameraConfigurationService>();

            var spawnedHeroes = ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>();
            for (int i = 0; i < spawnedHeroes.Count; i++)
            {
                var isTeamOne = spawnedHeroes[i].Team == Teams.One;
                var heroId = spawnedHeroes[i].InGameId;

                if (isTeamOne)
                {
                    // Priorities are looked up by the hero's configuration id, not its in-game id.
                    HeroCameraPriorityConfigurationVO priorityConfigurationVO = cameraConfigurationService.GetHeroPriorityConfiguration(spawnedHeroes[i].ConfigurationId);
                    AddActor(heroId, priorityConfigurationVO);
                }
                else
                {
                    // Enemy heroes get only what the empty configuration yields, plus the ultimate
                    // bone that AddActor always adds.
                    AddActor(heroId, HeroCameraPriorityConfigurationVO.Empty);
                }
            }
        }

        private void OnActorCut(Transform boneTransform, float duration, bool force)
        {
            var cameraView = GetComponent<CameraView>();
            cameraView.CutCamera(boneTransform, duration, force);
        }
        /// <summary>
        /// Reset all actors from the screen and start fresh.
        /// </summary>
        public void ClearActors()
        {
            cameraTriggerAI.ClearActors();
        }

        public void AddActor(int inGameId, HeroCameraPriorityConfigurationVO priorityConfigurationVO)
        {
            GameObject actor = HeroGameObjectManager.Instance.GetHeroGameObject(inGameId);
            var configurator = actor.GetComponent<CharacterConfigurator>();
            // Bones are searched under the animator controller's transform, not the hero's root
            // object.
            var actorTransform = configurator.AnimatorStateController.transform;

            var cameraAttachements = new List<CameraAIAttachment>();

            // Returns a map from bone name to priority for the None trigger type.
            var cameraTriggerConfiguration = priorityConfigurationVO.GetBones(CameraTriggerTypes.None);

            foreach (var boneName in cameraTriggerConfiguration.Keys)
            {
                AddCameraAttachement(actorTransform, cameraAttachements, boneName, cameraTriggerConfiguration[boneName]);
            }

            // This is hard coded because it is the only camera that trigger only on skill and this is the only skill available
            AddCameraAttachement(actorTransform, cameraAttachements, UltimateSkillCameraBone, 0);

            // The trigger AI takes the whole attachment list for this id.
            cameraTriggerAI.IncludeActor(inGameId, cameraAttachements);
            
        }
        /// <summary>
        /// Remove actors from the triggerable targets pool of the CameraAI.
        /// </summary>
        public void RemoveActor(int inGameId)
        {
            cameraTriggerAI.ExcludeActor(inGameId);
        }

        public void TriggerActor(int inGameId, float duration)
        {
            cameraTriggerAI.TriggerActor(inGameId, duration);
        }

        public void TriggerActor(int inGameId, string boneName, int priority, float duration, bool force)
        {
            cameraTriggerAI.TriggerActor(inGameId, boneName, priority, duration, force);
        }

        public void TriggerActorUltimate(int inGameId)
        {
			cameraTriggerAI.TriggerActor(inGameId, UltimateSkillCameraBone, 0, 0, true);
        }

        public void FinishCut()
        {
            cameraTriggerAI.FinishCut();
        }

        private void AddCameraAttachement(Transform actorTransform, List<CameraAIAttachment> cameraAttachements, string childName, int priority)
        {
            // Finds the named child under the actor transform. If the bone is missing, only a
            // warning is logged and that attachment is left out of the list.
            Transform cameraTetherTransform = actorTransform.FindChild(childName);
            if (cameraTetherTransform != null)
            {
                cameraAttachements.Add(new CameraAIAttachment(cameraTetherTransform, priority));
            }
            else
            {
                Log.Warning(Tags.CameraAI, 5, "The camera attachement \"" + childName + "\" was not found in transform \"" + actorTransform.name + 
                    "\". Maybe there is a typo in this object?");
            }
        }

        private void OnSkillActivated(IReactSkillEntity skillEntity)
        {
            // Only active-category skills of team one heroes cut the camera, with a duration of 2.
            if(skillEntity.Configuration.Category == SkillCategory.Active
                && skillEntity.Hero.Team == Teams.One)
            {
                TriggerActor(skillEntity.Hero.InGameId, 2);
            }
        }

        private void OnCutCameraToActor(int heroIngameId, string boneName, bool force)
        {
            // Forced cuts get duration 0 and others get 2. Priority is not set here, so the VO's
            // default value is passed on.
            var vo = new CameraTriggerVO
            {
                TargetIngameId = heroIngameId,
                TargetBoneName = boneName,
                Duration = force ? 0 : 2f,
                Force = force
            };

            OnCameraTrigger(vo);
        }

        private void OnCameraTrigger(CameraTriggerVO cameraTriggerVO)
        {
            var go = HeroGameObjectManager.Instance.GetHeroGameObject(cameraTriggerVO.TargetIngameId);
            // The trigger goes ahead only while the hero's game object can still be found.
            if(go != null)
                TriggerActor(cameraTriggerVO.TargetIngameId, cameraTriggerVO.TargetBoneName, cameraTriggerVO.Priority, cameraTriggerVO.Duration, cameraTriggerVO.Force);
        }

        private void OnCutCooldownFinished()
        {
            FinishCut();
        }

        private void OnUltimateSkillActivated(IReactSkillEntity skillEntity)
        {
            // Unlike OnSkillActivated, there is no team check, so an ultimate from either team
            // cuts the camera.
            TriggerActorUltimate(skillEntity.Hero.InGameId);
        }
    }
}
