/*
 * Runs one hero skill through a React asset and tracks whether it is executing and cooling down.
 * Init must run before anything else. It loads the configuration by skill id, adds a Reactor for
 * the skill's asset, attaches the triggers and creates the cooldown rule. It then applies level-1
 * balancing and registers the skill with the hero unless the skill is TargetedActive. Execute and
 * FinishExecution bracket one run, switching the hero between ExecutingSkill and Idle. Reset
 * cancels running React parts and restarts the reactor without raising OnExecutionFinished.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.ExecutionRules;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Tools.React.Scripts;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;

using React;
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities
{
	public class SkillReactEntity : MonoBehaviour, IReactSkillEntity, IReactDataProvider
    {
		/// <summary>
		/// Passed to the Reactor as its TickDuration when it is added.
		/// </summary>
		private const float tickDuration = 0;

		private SkillCooldown cooldownRule;
		private Reactor reactor;

	    public event Action OnExecutionFinished;

		/// <summary>
		/// IsActivateable checks these rules in list order; InitSkillCooldown appends the cooldown
		/// rule here.
		/// </summary>
		public List<ISkillExecutionRule> SkillExecutionRules = new List<ISkillExecutionRule>();
		/// <summary>
		/// When true, OnHeroDied resets the skill; when false, a running execution survives the
		/// hero's death.
		/// </summary>
		public bool RequiresLivingHero = true;

	    public SkillConfigurationVO Configuration { get; private set; }
		public int Level { get; private set; }
		public HeroAdapter Hero { get; private set; }
		public GameObject ModelGameObject { get; private set; }
	    public ITarget Target { get; set; }

	    public bool IsExecuting { get; private set; }
		public float Range { get; private set; }

		/// <summary>
		/// Reads cooldownRule, so this and RemainingCooldown only work after Init has run.
		/// </summary>
		public float Cooldown
		{
			get { return cooldownRule.Cooldown; }
		}

		public float RemainingCooldown
		{
			get { return cooldownRule.RemainingCooldown; }
		}

	    public void Init(HeroAdapter hero, GameObject heroGameObject, ISkillEntity skill)
	    {
			Configuration = ServiceRegistry.Get<SkillConfigurationService>().GetSkillConfiguration(skill.SkillId);

			gameObject.name = "Skill_" + Configuration.Name;

			this.Hero = hero;
			ModelGameObject = heroGameObject;
			Level = 1;
			Range = Configuration.Range;

			// The reactor must exist before balancing is applied to it further down.
			AddReactor();

			//add triggers
			TriggerHelper.AddTriggerComponents(gameObject, TriggerCollectionDataStore.GetSkillTriggers(Configuration.Id));
		    TriggerHelper.AddDefaultSkillTriggers(this.gameObject);

		    InitSkillCooldown();
			ReactBalancingHelper.ApplyBalancingData(reactor, Configuration.ReactData, Level);
		    // TargetedActive skills are not registered with the hero's battle VO; every other type
		    // is.
		    if (Configuration.Type != SkillTypes.TargetedActive)
		    {
			    Hero.HeroBattleVO.RegisterSkill(this);
		    }
	    }

		public bool Execute(ITarget target)
		{
			// Only one run at a time: a second call while executing returns false and leaves the
			// target and cooldown untouched.
			if (!IsExecuting)
			{
				IsExecuting = true;
				Target = target;
				Hero.HeroBattleVO.State = UnitStates.ExecutingSkill;
				// Cooldown starts when execution begins, not when it finishes.
				cooldownRule.StartCooldown();
				return true;
			}
			return false;
		}

		public void FinishExecution()
		{
			// The guard makes repeated calls harmless, so OnExecutionFinished fires at most once
			// per run.
			if (IsExecuting)
			{
				IsExecuting = false;
				Hero.HeroBattleVO.State = UnitStates.Idle;
				if (OnExecutionFinished != null) OnExecutionFinished();
			}
		}

		public void Reset()
		{
			if (IsExecuting)
			{
				// Cancels every ICancelable in the reactor tree before restarting, so interrupted
				// parts can stop cleanly.
				var cancelables = reactor.Root.GetComponentsByReflectedType<ICancelable>();
				foreach (var cancelable in cancelables)
				{
					cancelable.Cancel();
				}
				IsExecuting = false;
				reactor.Restart();
			}
		}

	    public void OnHeroDied()
	    {
		    if (RequiresLivingHero)
		    {
				Reset();
		    }
	    }

		/// <summary>
		/// Every rule must pass. The first failing rule returns false, and an empty list returns
		/// true.
		/// </summary>
		public bool IsActivateable(ITarget target)
		{
			for (var index = 0; index < SkillExecutionRules.Count; index++)
			{
				var rule = SkillExecutionRules[index];

				if (!rule.IsFullfilled(target))
					return false;
			}
			return true;
		}

		private void AddReactor()
		{
			reactor = gameObject.AddComponent<Reactor>();
			reactor.ReactAsset = ResourceManager.Get<ReactAsset>(Configuration.ReactData.AssetPath);
			reactor.TickDuration = tickDuration;
		}

		private void InitSkillCooldown()
		{
			// Built from the hero's attack speed and the configured cooldown at the current level,
			// which Init sets to 1.
			cooldownRule = new SkillCooldown(Hero.AttackSpeed, Configuration.Cooldown.GetValue(Level));
			SkillExecutionRules.Add(cooldownRule);
		}

		private void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.yellow;
			// Adds the hero's agent radius to the skill range. Hero must be set, so this needs
			// Init to have run.
			Gizmos.DrawWireSphere(transform.position, Range + Hero.AgentRadius);
		}

    }
}
