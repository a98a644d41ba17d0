/*
 * Animates one star flying into its slot. The star starts hidden. AnimateAndShowEffect places it
 * at a start position and scale, then tweens it to the local origin and unit scale over 0.65 s. On
 * arrival it shows the impact flash, pulses the icon and passes itself to OnStarAnimationFinished,
 * so the owner can count arrivals and unsubscribe.
 */
using DG.Tweening;
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class FlyingStarComponant : BaseUI
    {
        Image icon;
        GameObject impactEffect;

        public GenericAction<FlyingStarComponant> OnStarAnimationFinished;

        /// <summary>
        /// Hiding on every enable resets the icon and the flash, so a star reused from the pool
        /// does not show before it is animated.
        /// </summary>
        void OnEnable()
        {
            Hide();
        }

        protected override void Awake()
        {
            base.Awake();
            icon = GetUIComponent<Image>("Star");
            impactEffect = GetGameObject("Flash");
        }

        public void AnimateAndShowEffect(Vector3 startPosition, Vector3 startScale)
        {
            transform.localPosition = startPosition;
            transform.localScale = startScale;
            icon.enabled = true;
            // Only the move tween has the completion callback. Both tweens share the same duration
            // and ease, so they end together.
            transform.DOLocalMove(Vector3.zero, 0.65f).OnComplete(OnStarArrived)
                .SetEase(Ease.InQuart);
            transform.DOScale(Vector3.one, 0.65f)
                .SetEase(Ease.InQuart);
        }

        void OnStarArrived()
        {
            impactEffect.SetActive(true);
            Vector3[] scales =
            {
                new Vector3(1.25f, 1.25f, 1.25f),
                Vector3.one,
            };

            float[] scaleTimes =
            {
                0.2f,
                0.2f,
            };
            UIAnimationManager.Instance.ScaleSequence(icon.transform, scales, scaleTimes, 1, null);
            // The event fires right away, without waiting for the 0.4 s pulse to end.
            GenericEventHandlerHelper.Fire(OnStarAnimationFinished, this);
        }

        void Hide()
        {
            icon.enabled = false;
            impactEffect.SetActive(false);
        }
    }
}
