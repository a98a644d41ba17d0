/*
 * Runs a standalone scene for trying out skills. On start it rebinds the hero and battle
 * configuration providers, dispatches a battle-start signal, and spawns an invincible enemy target
 * and an invincible ally that both use the inspector's ReactAsset. The hero and skill panels raise
 * static events that this controller handles. Picking a hero replaces the attacker. Requesting a
 * skill finds the attacker's matching skill entity, lines the target and ally up along x at skill
 * range, and runs it. Requesting death plays the death animation and then birth. Update feeds
 * frame time into the battle clock and clears the executing skill once it stops; skill rows read
 * that state each frame through the static Instance.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.ExecutionRules;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts;
using ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts.ExternalServices;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.Helpers;
using ElroRia.RiftWorlds.Helpers.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Common.Statistic;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts
{
    public class SkillEditorController : MonoBehaviour
    {
        #region Internal

        /// <summary>
        /// Assigned to the Reactor of both non-attacker heroes spawned in SpawnTarget.
        /// </summary>
        public ReactAsset TargetReactAsset;
        /// <summary>
        /// Balancing ids for the enemy and ally heroes, each spawned once in Start.
        /// </summary>
        public int TargetHeroConfigId;
        public int AllyHeroConfigId;

        /// <summary>
        /// Taken from the attacker's view in ShowHero, so it stays null until a hero is picked;
        /// KillHero checks for that.
        /// </summary>
        private CharacterConfigurator attackerConfigurator;

        #endregion

        #region Queried

        /// <summary>
        /// Set in Awake, so the last controller to wake is the one returned. SkillEditorSkillEntry
        /// reads ExecutingSkillId through it every frame.
        /// </summary>
        public static SkillEditorController Instance { get; private set; }
        public HeroAdapter AttackerAdapter { get; private set; }
        public HeroAdapter TargetAdapter { get; private set; }
        public HeroAdapter AllyAdapter { get; private set; }

        public IReactSkillEntity ExecutingSkill { get; private set; }
        /// <summary>
        /// -1 means no skill is running; skill rows compare their own skill id against this value
        /// to choose their colour.
        /// </summary>
        public int ExecutingSkillId { get; private set; }
        public bool IsExecutingSkill { get { return ExecutingSkill != null; } }

        #endregion

        #region Setup

        /// <summary>
        /// Awake runs before Start and Update in the scene, so Instance and the -1 idle id exist
        /// before any row polls them.
        /// </summary>
        private void Awake()
        {
            Instance = this;
            ExecutingSkillId = -1;
        }

        private void Start()
        {
            SkillEditorHeroSelectionPanel.OnHeroSelected += ShowHero;
            SkillEditorSkillSelectionPanel.OnSkillRequested += ExecuteSkill;
            SkillEditorSkillSelectionPanel.OnDeathRequested += KillHero;

            // The providers are rebound before the battle-start signal and the spawns below, so
            // the editor providers are the bound ones for everything that follows.
            ExternalDependenciesRegistry.Rebind<IHeroConfigurationProvider>(
                new UnityPlaygroundHeroConfigurationProvider());
            ExternalDependenciesRegistry.Rebind<RiftWorldsClient.Balancing.Services.External.api.IBattleSystemConfigurationProvider>(
                new SkillEditorSkillSystemConfigurationProvider());
            SignalRegistry.UnBind<SaveGridSetupSignal>();

            // Create Battle
            SignalRegistry.Get<BattleStartSuccessSignal>().Dispatch();

            // The enemy is spawned first, then the ally; both get the invincibility modifier in
            // SpawnTarget, so skills can be replayed on them without their dying.
            SpawnTarget(TargetHeroConfigId, Teams.Enemy);
            SpawnTarget(AllyHeroConfigId, Teams.Ally);

            // DisableComponents deactivates the whole GameObject of each found component, not only
            // the component.
            DisableComponents<TestingInformation>();
            DisableComponents<FpsDebug>();
            DisableComponents<StatisticOnScreen>();
        }

        #endregion

        #region Update cycle

        private void Update()
        {
            // Battle systems listening for this signal advance by the frame's delta time.
            SignalRegistry<float>.Get<BattleTimeUpdatedSignal>().Dispatch(Time.deltaTime);

            // Once the skill entity reports that it is no longer executing, the state returns to
            // idle (-1), so rows switch back to the ready colour.
            if (IsExecutingSkill && !ExecutingSkill.IsExecuting)
            {
                ExecutingSkill = null;
                ExecutingSkillId = -1;
            }
        }

        #endregion

        #region Logic

        /// <summary>
        /// Replaces the attacker. Any tracked skill is reset, and the old hero is removed from both
        /// the spawn service and the view manager. The new hero is then spawned on the ally team,
        /// played into idle, and has its NavMeshAgent disabled if one is present.
        /// </summary>
        public void ShowHero(HeroConfigurationVO heroConfiguration)
        {
            // Remove existing hero
            if (AttackerAdapter != null)
            {
                // The reset happens before removal, while the caster still exists in the spawn
                // service.
                if (ExecutingSkill != null)
                {
                    ExecutingSkill.Reset();
                }

                ServiceRegistry.Get<HeroSpawnService>().RemoveHero(AttackerAdapter.InGameId);
                HeroGameObjectManager.Instance.Remove(AttackerAdapter.InGameId);
            }

            // Spawn already places the ally-team view at AttackerSpawnPoint; UpdatePosition sets
            // the model's position to the same point.
            AttackerAdapter = Spawn(Teams.Ally, heroConfiguration.Balancing.Id);
            AttackerAdapter.UpdatePosition(SkillEditorBattlefieldScene.Instance.AttackerSpawnPoint);

            // Animate him
            GameObject heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject(AttackerAdapter.InGameId);
            attackerConfigurator = heroGameObject.GetComponent<CharacterConfigurator>();
            attackerConfigurator.AnimatorStateController.PlayState(ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers.HeroAnimationStates.Idle);
            
            // Disable nav mesh agent
            UnityEngine.NavMeshAgent agent = heroGameObject.GetComponent<UnityEngine.NavMeshAgent>();
            if (agent != null)
            {
                agent.enabled = false;
            }
        }

        /// <summary>
        /// Spawns a dummy hero with TargetReactAsset and invincibility. Spawn puts ally-team views
        /// at the attacker point, so an ally's view is moved explicitly to AllySpawnPoint. An
        /// enemy's view already starts at TargetSpawnPoint, so only its model position is set.
        /// </summary>
        public void SpawnTarget(int heroConfigId, Teams team)
        {
            HeroAdapter heroAdapter = Spawn(team, heroConfigId);

            GameObject heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject(heroAdapter.InGameId);
            heroGameObject.GetComponent<global::React.Reactor>().ReactAsset = TargetReactAsset;
            heroAdapter.IsInvincible.SetModifier(GeneralUtilities.ModifiableValues.BattleBoolModifiers.Buff, true);

            if (team == Teams.Ally)
            {
                AllyAdapter = heroAdapter;
                AllyAdapter.UpdatePosition(SkillEditorBattlefieldScene.Instance.AllySpawnPoint);


                HeroGameObjectManager.Instance.GetHeroGameObject(heroAdapter.InGameId).transform.position =
                        AllyAdapter.Position.ToVector3();
            }
            else
            {
                TargetAdapter = heroAdapter;
                TargetAdapter.UpdatePosition(SkillEditorBattlefieldScene.Instance.TargetSpawnPoint);
            }
        }

        /// <summary>
        /// Resets whatever skill the battle skill service reports running on the attacker and
        /// returns it to idle. It then scans the attacker's skills for the first entity whose
        /// configuration id matches. With no attacker, or no match, nothing executes.
        /// </summary>
        public void ExecuteSkill(SkillConfigurationVO skillConfiguration)
        {
            if (AttackerAdapter != null)
            {
                IReactSkillEntity runningSkill = ServiceRegistry.Get<BattleSkillService>().GetExecutingSkill(AttackerAdapter);
                if (runningSkill != null)
                {
                    runningSkill.Reset();
                    attackerConfigurator.AnimatorStateController.PlayState(ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers.HeroAnimationStates.Idle);
                }

                for (int i = 0; i < AttackerAdapter.HeroBattleVO.Skills.Count; i++)
                {
                    IReactSkillEntity skillEntity = AttackerAdapter.HeroBattleVO.Skills[i];
                    if (skillEntity.Configuration.Id == skillConfiguration.Id)
                    {
                        ExecuteSkill(skillEntity);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Records the skill as executing and picks the target: the ally if any execution rule is a
        /// TargetIsAllyRule, otherwise the enemy. It then places the enemy dummy at the attacker's
        /// x plus the distance and the ally at x minus it, and executes the skill on the chosen
        /// target.
        /// </summary>
        private void ExecuteSkill(IReactSkillEntity skill)
        {
            

            ExecutingSkill = skill;
            ExecutingSkillId = skill.Configuration.Id;

            //Target hard-code
            HeroAdapter effectiveTarget = TargetAdapter;
            SkillReactEntity reactSkill = skill as SkillReactEntity;

            if (reactSkill != null)
            {
                for (int i = 0; i < reactSkill.SkillExecutionRules.Count; i++)
                {
                    ISkillExecutionRule executionRule = reactSkill.SkillExecutionRules[i];
                    if (executionRule is TargetIsAllyRule)
                    {
                        effectiveTarget = AllyAdapter;
                        break;
                    }
                }
            }

            // Range plus both radii makes the gap between the heroes' edges equal the skill range.
            // For example, range 3 with radii 0.5 and 0.5 gives 4, so an attacker at x 10 puts the
            // enemy at 14 and the ally at 6.
            float distanceBetweenAgents = skill.Configuration.Range + AttackerAdapter.AgentRadius + effectiveTarget.AgentRadius;
            if (effectiveTarget != null)
            {
                AttackerAdapter.UpdateTarget(effectiveTarget);

                Vector3 targetPosition = AttackerAdapter.Position.ToVector3();
                targetPosition.x += distanceBetweenAgents;

                // The view transform and the model position are set separately, so both move. The
                // enemy is moved here even when the ally is the target.
                HeroGameObjectManager.Instance.GetHeroGameObject(TargetAdapter.InGameId).transform.position =
                    targetPosition;
                TargetAdapter.UpdatePosition(targetPosition.ToRVector3());

                Vector3 allyPosition = AttackerAdapter.Position.ToVector3();
                allyPosition.x -= distanceBetweenAgents;
                AllyAdapter.UpdatePosition(allyPosition.ToRVector3());

                HeroGameObjectManager.Instance.GetHeroGameObject(AllyAdapter.InGameId).transform.position =
                    allyPosition;



                ExecutingSkill.Execute(effectiveTarget);
            }
            else
            {
                Debug.LogWarning("[Skill Editor] No target could be found!");
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Adds a hero to the battle model by balancing id, fetches its adapter, and spawns its
        /// view. Ally-team views start at AttackerSpawnPoint and every other team's at
        /// TargetSpawnPoint; callers adjust the positions afterwards.
        /// </summary>
        private HeroAdapter Spawn(Teams team, int heroConfigId)
        {
            // Spawn hero
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            int heroId = heroSpawnService.AddWithBalancingId(heroConfigId, 1, 10, team);

            // Find adapter
            HeroAdapter adapter = heroSpawnService.GetHero<HeroAdapter>(heroId);

            // Find spawn point
            RVector3 spawnPoint;
            if (team == Teams.Ally)
            {
                spawnPoint = SkillEditorBattlefieldScene.Instance.AttackerSpawnPoint;
            }
            else
            {
                spawnPoint = SkillEditorBattlefieldScene.Instance.TargetSpawnPoint;
            }

            // Spawn view
            HeroGameObjectManager.Instance.SpawnHero(heroId, spawnPoint.ToVector3(), Quaternion.identity);

            return adapter;
        }

        private void DisableComponents<TType>()
            where TType : Component
        {
            TType[] components = FindObjectsOfType<TType>();
            for (int i = 0; i < components.Length; i++)
            {
                components[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The finish listener is registered before Death is played so the end of the animation is
        /// caught. Before any hero is selected this does nothing.
        /// </summary>
        private void KillHero()
        {
            if (attackerConfigurator != null)
            {
                attackerConfigurator.AnimatorEventDispatcher.GetEventListener(ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers.HeroAnimationStates.Death).RegisterListener(ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers.AnimatorEventTypes.AnimationFinished, OnDeathAnimationFinished);
                attackerConfigurator.AnimatorStateController.PlayState(ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers.HeroAnimationStates.Death);
            }
        }

        /// <summary>
        /// Unregisters itself so repeated kills do not stack listeners, then plays Birth to bring
        /// the attacker back for further skills.
        /// </summary>
        private void OnDeathAnimationFinished()
        {
            attackerConfigurator.AnimatorEventDispatcher.GetEventListener(ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers.HeroAnimationStates.Death).UnregisterListener(ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers.AnimatorEventTypes.AnimationFinished, OnDeathAnimationFinished);
            attackerConfigurator.AnimatorStateController.PlayState(ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers.HeroAnimationStates.Birth);
        }

        #endregion
    }
}
