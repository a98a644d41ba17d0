/*
 * Extends AttackerAnimator for a skill. Start takes the SkillReactEntity on the same object and
 * the hero's CharacterConfigurator from HeroGameObjectManager, and subscribes to the skill's
 * execution-finished event. That handler resets speed, fades to Idle and marks the hero IDLE.
 * Before a single attack, the animator speed is reset and attack speed is raised so the default
 * pre- and post-attack clips fit within the skill's remaining cooldown. The looped attack methods
 * apply the AttackSpeedService multiplier and mark the hero ATTACKING or IDLE. Summon skills run
 * the animator at the inverse of the battle time scale.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
    [ReactExpose("Animation/")]
    public class SkillAnimator : AttackerAnimator
    {
        private SkillReactEntity skillEntity;
        private CharacterConfigurator characterConfigurator;

        public override void PlayAttackAnimation(bool withoutTransition)
        {
            // Resets animator speed to the default multiplier of 1, or to the time-scale
            // compensation for summons, before the attack speed is chosen.
            UpdateAnimatorSpeed();
            AdjustAttackSpeedForAnimationLength();

            base.PlayAttackAnimation(withoutTransition);
        }

        private void AdjustAttackSpeedForAnimationLength()
        {
            // Holds the total length of the default pre- and post-attack clips, not a speed.
            float animSpeed = characterConfigurator.HeroAnimator.GetAnimationLength(DefaultHeroAnimationNames.AnimDefaultPreAttack)
                              + characterConfigurator.HeroAnimator.GetAnimationLength(DefaultHeroAnimationNames.AnimDefaultPostAttack);
            float attackSpeedModifier = 1f;
            // The modifier is 1 or greater. For example, clips of 1.5 with 1 cooldown left give
            // 1.5; clips that already fit keep 1.
            if (animSpeed > skillEntity.RemainingCooldown)
            {
                attackSpeedModifier = GetAnimationSpeedModifier(animSpeed, skillEntity.RemainingCooldown);
            }

            UpdateAttackSpeed(attackSpeedModifier);
        }

        public void UpdateAnimatorSpeed(float multiplier = 1f)
        {
            // Multipliers within 0.001 of zero are logged and ignored, leaving the current
            // animator speed unchanged.
            if (Math.Abs(multiplier) < 0.001f)
            {
                Log.Error(LogCategory.ANIMATION, 1, "Animator speed cant be 0, check " + skillEntity.name);
                return;
            }

            if (skillEntity.Configuration.Category == SkillCategory.SUMMON)
            {
                // With a battle time scale of 2 and multiplier 1 this sets 0.5, offsetting the
                // global speed-up. ignorePause keeps it from dropping to 0 while paused.
                characterConfigurator.AnimatorSpeedController.SetAnimatorSpeed(
                    ExternalDependenciesRegistry.Get<ITimeScaleProvider>().GetInversedTimeScale(true) * multiplier);
            }
            else
            {
                characterConfigurator.AnimatorSpeedController.SetAnimatorSpeed(multiplier);
            }
        }

        public void StartLoopedAttackCycle(bool withoutTransition)
        {
            UpdateAttackSpeed(GetAttackSpeedMultiplier());
            UpdateAnimatorSpeed();
            animatorStateController.StartAttackLoop(withoutTransition);
            // Marked ATTACKING once the loop starts; EndLoopedAttackCycle returns it to IDLE.
            reactData.Hero.HeroBattleVO.State = UnitStates.ATTACKING;
        }

        public void PerformLoopAttack(bool withoutTransition)
        {
            UpdateAttackSpeed(GetAttackSpeedMultiplier());
            UpdateAnimatorSpeed();
            if (withoutTransition)
            {
                animatorStateController.PlayState(HeroAnimationStates.LoopAttack);
            }
            else
            {
                animatorStateController.FadeToState(HeroAnimationStates.LoopAttack);
            }
        }

        public void EndLoopedAttackCycle()
        {
            animatorStateController.EndAttackLoop();
            reactData.Hero.HeroBattleVO.State = UnitStates.IDLE;
        }

        public void EnableAttackLoopIdle(bool isEnabled)
        {
            animatorStateController.EnableAttackLoopIdle(isEnabled);
        }

        public void UpdateAttackSpeed(float speedModifier)
        {
            characterConfigurator.AnimatorSpeedController.SetAttackSpeed(speedModifier);
        }

        public void ResetAnimatorSpeed()
        {
            characterConfigurator.AnimatorSpeedController.SetAnimatorSpeed();
        }

        protected override void Start()
        {
            base.Start();
            skillEntity = GetComponent<SkillReactEntity>();

            if (skillEntity == null)
            {
                Log.Error(LogCategory.BATTLE_FLOW_CONTROL, 1, "[SkillAnimator] The animator is used without a skill entity!");
            }
            else
            {
                // The hero must already be registered through SpawnHero; otherwise this is null, a
                // warning is logged, and later speed calls fail.
                characterConfigurator = HeroGameObjectManager.Instance.GetHeroConfigurator(skillEntity.Hero.InGameId);
                // OnEnable ran before Start with skillEntity still null, so this is the first
                // subscription; OnDisable and OnEnable remove and re-add it afterwards.
                skillEntity.OnExecutionFinished += OnSkillFinished;
            }
        }

        private void OnSkillFinished()
        {
            // Restores the default animator speed after any attack-speed or time-scale adjustment.
            ResetAnimatorSpeed();
            animatorStateController.FadeToState(HeroAnimationStates.Idle);
            reactData.Hero.HeroBattleVO.State = UnitStates.IDLE;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (skillEntity != null)
            {
                skillEntity.OnExecutionFinished += OnSkillFinished;
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (skillEntity != null)
            {
                skillEntity.OnExecutionFinished -= OnSkillFinished;
            }
        }

        private float GetAttackSpeedMultiplier()
        {
            AttackSpeedService attackSpeedService = ServiceRegistry.Get<AttackSpeedService>();
            return attackSpeedService.GetAttackSpeedMultiplier(Hero);
        }

        private float GetAnimationSpeedModifier(float currentDuration, float requiredDuration)
        {
            // A cooldown of zero or less returns 1 instead of dividing, e.g. 1.5 over 0 leaves
            // attack speed unchanged.
            if (requiredDuration > 0)
            {
                return currentDuration / requiredDuration;
            }

            return 1.0f;
        }
    }
}
