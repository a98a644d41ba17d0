/*
 * Provides hero animation actions, marked ReactExpose under Animation/, and each one forwards to
 * the CharacterConfigurator on the hero's model. State changes go through the
 * AnimatorStateController, either faded in or played at once. Playback speed and move speed go
 * through the AnimatorSpeedController.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.GeneralUtilities;

namespace React.Animation
{
    /// <summary>
    /// Plays a hero's animation states: idle, running at its move speed, stunned, dying; and the speed
    /// of its animator.
    /// </summary>
    [ReactExpose("Animation/")]
    public class Animate : ReactBehaviour
    {
        private CharacterConfigurator Character
        {
            // The component is fetched with GetComponent on every access rather than cached, so it
            // follows whatever model reactData currently points to.
            get { return reactData.ModelGameObject.GetComponent<CharacterConfigurator>(); }
        }

        public void PlayIdleAnimation()
        {
            // Idle and Move fade in through FadeToState, while death, stun and the reset-to-idle
            // methods switch at once through PlayState.
            Character.AnimatorStateController.FadeToState(HeroAnimationStates.Idle);
        }

        public void PlayRunAnimation()
        {
            // The speed is refreshed before the fade so that the run starts at the hero's current
            // final MovementSpeed.
            UpdateMoveSpeed();
            Character.AnimatorStateController.FadeToState(HeroAnimationStates.Move);
        }

        public void StopRunAnimation()
        {
            PlayIdleAnimation();
        }

        public void PlayDeathAnimation()
        {
            Character.AnimatorStateController.PlayState(HeroAnimationStates.Death);
        }

        public void StopDeathAnimation()
        {
            Character.AnimatorStateController.PlayState(HeroAnimationStates.Idle);
        }

        public void SetStunned(bool isStunned)
        {
            Character.AnimatorStateController.PlayState(isStunned ? HeroAnimationStates.Stun : HeroAnimationStates.Idle);
        }

        /// <summary>
        /// Back to idle, whatever played.
        /// </summary>
        public void StopAllAnimations()
        {
            Character.AnimatorStateController.PlayState(HeroAnimationStates.Idle);
        }

        /// <summary>
        /// Holds the animation where it is.
        /// </summary>
        public void Stop()
        {
            // A speed of 0 freezes the animator, and ResetAnimatorSpeed sets it back to 1.
            Character.AnimatorSpeedController.SetAnimatorSpeed(0f);
        }

        public void ResetAnimatorSpeed()
        {
            Character.AnimatorSpeedController.SetAnimatorSpeed(1f);
        }

        public void UpdateMoveSpeed()
        {
            Character.AnimatorSpeedController.SetMoveSpeed(Hero.GetBattleAttribute(ModifiableValueTypes.MovementSpeed).GetFinalValue());
        }
    }
}
