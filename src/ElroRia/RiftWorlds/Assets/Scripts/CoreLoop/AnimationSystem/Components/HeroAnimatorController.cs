/*
 * Gathers the Animator, clip controller and event dispatcher on one hero object, and resolves
 * animation sets by name from the assigned AnimationSetCollection. Awake caches the three
 * components, so the other methods rely on it having run. Set changes and clip-length lookups are
 * then delegated to AnimatorClipController.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components
{
    [RequireComponent(typeof(Animator))]
    public class HeroAnimatorController : MonoBehaviour
    {
        public AnimationSetCollectionSO AnimationSetCollection;

        public Animator Animator
        {
            get;
            private set;
        }

        public AnimatorClipController ClipController
        {
            get;
            private set;
        }

        public AnimatorEventDispatcher EventDispatcher
        {
            get;
            private set;
        }

        private void Awake()
        {
            Animator = GetComponent<Animator>();
            ClipController = gameObject.RequireComponent<AnimatorClipController>();
            EventDispatcher = gameObject.RequireComponent<AnimatorEventDispatcher>();
        }

        public float GetAnimationLength(DefaultHeroAnimationNames animation)
        {
            // The enum member's name is used as the clip name, so it must match an original clip
            // name; otherwise the length is 0.
            return ClipController.GetAnimationLength(animation.ToString());
        }

        public void ApplyAnimationSet(AnimationSetNames animationSet)
        {   
            // Without a collection the request is logged and dropped, and the current clips stay.
            if (AnimationSetCollection == null)
            {
                Log.Error(LogCategory.RESOURCES, 1, "No animation set collection defined! " + this.name);
                return;
            }

            ClipController.ApplyAnimationSet(AnimationSetCollection.Collection.GetAnimationSet(animationSet));
        }

        public bool ContainsAnimationSet(AnimationSetNames animationSet)
        {
            // A set counts as present unless the lookup returns AnimationSetVO.Empty; a missing
            // collection gives false.
            return AnimationSetCollection != null && AnimationSetCollection.Collection.GetAnimationSet(animationSet) != AnimationSetVO.Empty;
        }
    }
}
