/*
 * Exposes one hero's condition checks and actions under the React path Hero/, reading the hero
 * model from reactData and querying BattleSkillService and UltimateSkillService through
 * ServiceRegistry. Skill activation takes the first activatable skill, signals it and executes it
 * on CurrentTarget. When this hero's ultimate is activated, any other running skill is reset and
 * the model returns to Idle. Position flows both ways: Update copies the transform into the hero
 * model each frame, and HeroPositionsUpdatedSignal copies the model back onto the transform. The
 * signal listeners are active only between OnEnable and OnDisable.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI
{
	[ReactExpose("Hero/")]
	public class HeroAI : ReactBehaviour
	{
		
		public bool IsStunned()
		{
			return reactData.Hero.IsStunned;
		}

		public bool IsAlive()
		{
			return reactData.Hero.IsAlive;
		}

		public bool IsExecutingSkill()
		{
			return ServiceRegistry.Get<BattleSkillService>().IsHeroExecutingSkill(reactData.Hero);
		}

		public bool IsExecutingUltimateSkill()
		{
			var ultimateSkillService = ServiceRegistry.Get<UltimateSkillService>();
			// True only while an ultimate is running and its hero's InGameId equals this hero's,
			// so another hero's ultimate gives false.
			return ultimateSkillService.IsUltimateSkillRunning() && ultimateSkillService.GetRunningUltimateSkill().Hero.InGameId == this.Hero.InGameId;
		}

		public bool IsExecutingSkillInRange()
		{
			IReactSkillEntity skillEntity = ServiceRegistry.Get<BattleSkillService>().GetExecutingSkill(reactData.Hero);
			// False when there is no executing skill or no target; the distance test is inclusive,
			// so a target exactly at Range counts as in range.
			return skillEntity != null && skillEntity.Target != null && RVector3.Distance(reactData.Hero.Position, skillEntity.Target.Position) <= skillEntity.Configuration.Range;
		}

		public bool IsWalkingBlocked()
		{
			IReactSkillEntity skillEntity = ServiceRegistry.Get<BattleSkillService>().GetExecutingSkill(reactData.Hero);
			return skillEntity != null && skillEntity.Configuration.BlocksWalking;
		}

		public void ResetRunningSkill()
		{
			IReactSkillEntity runningSkill = ServiceRegistry.Get<BattleSkillService>().GetExecutingSkill(this.Hero);

			// Ultimate skills are left running; any other skill is reset, and then the animator is
			// switched to Idle.
			if ((runningSkill != null) && (runningSkill.Configuration.Type != SkillTypes.ULTIMATE))
			{
				runningSkill.Reset();
				reactData.ModelGameObject.GetComponent<CharacterConfigurator>().AnimatorStateController.PlayState(HeroAnimationStates.Idle);
			}
		}

		public bool HasActivateableSkill()
		{
			return ServiceRegistry.Get<BattleSkillService>().HasActivateableSkills(reactData.Hero);
		}

		/// <summary>
		/// Returns false when a skill is already executing or none can be activated. Otherwise it
		/// returns Execute's result for the first skill the service lists, with
		/// SkillActivatedSignal sent before Execute is called.
		/// </summary>
		public bool ActivatePrioritizedSkill()
		{
			if (!IsExecutingSkill())
			{
				var activateableSkills = ServiceRegistry.Get<BattleSkillService>().GetActivatableSkills(reactData.Hero);
				if (activateableSkills.Count > 0)
				{
					IReactSkillEntity skillToCast = activateableSkills[0];
					SignalRegistry<IReactSkillEntity>.Get<SkillActivatedSignal>().Dispatch(skillToCast);
					return skillToCast.Execute(CurrentTarget);
				}
			}

			return false;
		}
		
		public bool AreAllSkillsInRange()
		{
			return ServiceRegistry.Get<BattleSkillService>().AreAllSkillsInRange(reactData.Hero);
		}

		public void BroadcastAttack()
		{
			ReactEvent.Send<HeroExecutedAttackEvent>(new HeroExecutedAttackEvent()
			{
				Attacker = this.Hero	
			});
		}

		/// <summary>
		/// Paired with OnDisable so that a disabled hero receives no position or ultimate signals.
		/// </summary>
		void OnEnable()
		{
			SignalRegistry.Get<HeroPositionsUpdatedSignal>().AddListener(OnHeroPositionsUpdated);
			SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().AddListener(OnUltimateSkillActivatedSignal);
		}

		void OnDisable()
		{
			SignalRegistry.Get<HeroPositionsUpdatedSignal>().RemoveListener(OnHeroPositionsUpdated);
			SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().RemoveListener(OnUltimateSkillActivatedSignal);
		}

		private void OnUltimateSkillActivatedSignal(IReactSkillEntity skill)
		{
			// Runs for every activated ultimate; only one whose hero InGameId passes BelongsToHero
			// interrupts this hero's current skill.
			if (BelongsToHero(skill.Hero.InGameId))
			{
				ResetRunningSkill();
			}
		}
		
		
		private void Update()
		{
			// Pushes the transform position into the model every frame; OnHeroPositionsUpdated
			// moves data the other way when positions are updated.
			reactData.Hero.UpdatePosition(this.transform.position.ToRVector3());
		}
		
		private void OnHeroPositionsUpdated()
		{
			this.transform.position = reactData.Hero.Position.ToVector3();
		}
	}
}
