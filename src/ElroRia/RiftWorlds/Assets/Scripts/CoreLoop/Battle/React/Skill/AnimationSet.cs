/*
 * Exposes React actions that switch the hero's animation set and reset its clips through the
 * HeroAnimatorController of the model's CharacterConfigurator.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
    [ReactExpose("Animation/")]
    public class AnimationSet : ReactBehaviour
    {
        private HeroAnimatorController clipController;

        private void Start()
        {
            // Runs in Start, after Awake has filled reactData; the model must carry a
            // CharacterConfigurator, and ApplySet or ResetClips called before Start find
            // clipController null.
            var configurator = reactData.ModelGameObject.GetComponent<CharacterConfigurator>();
            clipController = configurator.HeroAnimator;
        }

        public void ApplySet(AnimationSetNames animationSet)
        {
            clipController.ApplyAnimationSet(animationSet);
        }

        public void ResetClips()
        {
            clipController.ClipController.ResetClips();
        }
    }
}
