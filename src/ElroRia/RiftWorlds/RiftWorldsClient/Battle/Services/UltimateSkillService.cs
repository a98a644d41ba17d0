using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// The heroes' ultimate skills in a fight, one running at a time. An ultimate is charged once its own
    /// cooldown and its team's global cooldown have run out: the global cooldown runs from the start of
    /// each fight, and again after each ultimate of the team ends, longer by the additional global
    /// cooldown for the ultimates the team used before. The player queues one hero's ultimate
    /// (UltimateSkillRequestedSignal), which fires at the hero's target as soon as it is charged; with the
    /// automatic use on, and always for the enemy, each ultimate fires as soon as it is charged.
    /// </summary>
    public class UltimateSkillService
    {
        private readonly Dictionary<Teams, float> globalCooldownEnds = new Dictionary<Teams, float>();
        private readonly Dictionary<Teams, float> globalCooldowns = new Dictionary<Teams, float>();
        private readonly Dictionary<Teams, int> usedUltimates = new Dictionary<Teams, int>();
        private IReactSkillEntity runningUltimateSkill;
        private int queuedHeroId;

        public UltimateSkillService()
        {
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().AddListener(OnUltimateSkillActivated);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().AddListener(OnUltimateSkillFinished);
            SignalRegistry<int, bool>.Get<UltimateSkillRequestedSignal>().AddListener(OnUltimateSkillRequested);
            SignalRegistry.Get<ToggleAutomaticUltimateSkillUsageSignal>().AddListener(OnToggleAutomaticUsage);
            SignalRegistry.Get<BattleStartSuccessSignal>().AddListener(OnFightStarted);
            SignalRegistry<float>.Get<BattleTimeUpdatedSignal>().AddListener(OnBattleTimeUpdated);
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(EndRunningUltimateSkill);
            SignalRegistry.Get<StopBattleSignal>().AddListener(OnBattleStopped);
        }

        public bool IsUltimateSkillRunning()
        {
            return runningUltimateSkill != null;
        }

        public IReactSkillEntity GetRunningUltimateSkill()
        {
            return runningUltimateSkill;
        }

        /// <summary>
        /// The seconds until the team's ultimates may fire again; none may while an ultimate runs.
        /// </summary>
        public float GetRemainingGlobalCooldown(Teams team)
        {
            float end;
            globalCooldownEnds.TryGetValue(team, out end);
            return runningUltimateSkill != null ? float.PositiveInfinity : Mathf.Max(end - ServiceRegistry.Get<BattleTimeService>().GetTimeSinceBattleStarted(), 0f);
        }

        /// <summary>
        /// The player's team's.
        /// </summary>
        public float GetRemainingGlobalCooldown()
        {
            return GetRemainingGlobalCooldown(Teams.Player);
        }

        /// <summary>
        /// The length of the player's team's last global cooldown.
        /// </summary>
        public float GetGlobalCooldown()
        {
            float cooldown;
            globalCooldowns.TryGetValue(Teams.Player, out cooldown);
            return cooldown;
        }

        /// <summary>
        /// Whether the skill could fire now: its hero alive and free, its cooldown and its team's global
        /// cooldown run out and no ultimate running.
        /// </summary>
        private bool IsCharged(IReactSkillEntity skill)
        {
            return runningUltimateSkill == null && skill.Hero.IsAlive && !skill.Hero.IsStunned && !skill.IsExecuting
                && skill.RemainingCooldown <= 0 && GetRemainingGlobalCooldown(skill.Hero.Team) <= 0;
        }

        private void OnUltimateSkillRequested(int inGameId, bool isRequested)
        {
            if (isRequested)
            {
                queuedHeroId = inGameId;
            }
            else if (queuedHeroId == inGameId)
            {
                queuedHeroId = 0;
            }
        }

        private void OnToggleAutomaticUsage()
        {
            BattleModel battleModel = ModelRegistry.Get<BattleModel>();
            battleModel.AutomaticUltimateSkills = !battleModel.AutomaticUltimateSkills;
        }

        private void OnFightStarted()
        {
            StartGlobalCooldown(Teams.Player);
            StartGlobalCooldown(Teams.Enemy);
        }

        private void OnBattleTimeUpdated(float deltaTime)
        {
            if (runningUltimateSkill != null || ModelRegistry.Get<BattleModel>().Phase != BattlePhases.FIGHT)
            {
                return;
            }

            bool automatic = ModelRegistry.Get<BattleModel>().AutomaticUltimateSkills;
            BattleSkillService battleSkillService = ServiceRegistry.Get<BattleSkillService>();
            foreach (HeroAdapter hero in ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<HeroAdapter>())
            {
                IReactSkillEntity skill = battleSkillService.GetUltimateSkill(hero);
                bool wanted = hero.InGameId == queuedHeroId || hero.Team != Teams.Player || automatic;
                if (skill != null && wanted && IsCharged(skill) && Fire(skill))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Starts the skill at its hero's target, or the nearest enemy; false when there is none.
        /// </summary>
        private bool Fire(IReactSkillEntity skill)
        {
            HeroAdapter hero = skill.Hero;
            ITarget target = hero.CurrentTarget != null && hero.CurrentTarget.IsAlive
                ? hero.CurrentTarget
                : TargetingHelper.GetClosestPreferedTarget(hero, ServiceRegistry.Get<HeroSpawnService>().GetSpawnedEnemyHeroes<ITarget>(hero.Team));
            if (target == null || !skill.Execute(target))
            {
                return false;
            }

            if (queuedHeroId == hero.InGameId)
            {
                queuedHeroId = 0;
            }
            skill.OnExecutionFinished += OnRunningUltimateSkillEnded;
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().Dispatch(skill);
            return true;
        }

        private void OnRunningUltimateSkillEnded()
        {
            Teams team = runningUltimateSkill.Hero.Team;
            int used;
            usedUltimates.TryGetValue(team, out used);
            usedUltimates[team] = used + 1;
            EndRunningUltimateSkill();
            StartGlobalCooldown(team);
        }

        /// <summary>
        /// Ends the running ultimate, if any, for those that follow it.
        /// </summary>
        private void EndRunningUltimateSkill()
        {
            if (runningUltimateSkill != null)
            {
                runningUltimateSkill.OnExecutionFinished -= OnRunningUltimateSkillEnded;
                SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().Dispatch(runningUltimateSkill);
            }
        }

        private void StartGlobalCooldown(Teams team)
        {
            LevelRangeVO globalCooldown;
            LevelRangeVO additionalGlobalCooldown;
            ExternalDependenciesRegistry.Get<IBattleSystemConfigurationProvider>().GetCooldowns(out globalCooldown, out additionalGlobalCooldown);
            int used;
            usedUltimates.TryGetValue(team, out used);
            float cooldown = globalCooldown.GetValue(1) + (used > 0 ? additionalGlobalCooldown.GetValue(used) : 0f);
            globalCooldowns[team] = cooldown;
            globalCooldownEnds[team] = ServiceRegistry.Get<BattleTimeService>().GetTimeSinceBattleStarted() + cooldown;
        }

        private void OnBattleStopped()
        {
            EndRunningUltimateSkill();
            queuedHeroId = 0;
            usedUltimates.Clear();
            globalCooldownEnds.Clear();
        }

        private void OnUltimateSkillActivated(IReactSkillEntity skill)
        {
            runningUltimateSkill = skill;
        }

        private void OnUltimateSkillFinished(IReactSkillEntity skill)
        {
            runningUltimateSkill = null;
        }
    }
}
