using DG.Tweening;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// A button with a notification tag that gives way under the finger: it shrinks a little while
    /// pressed and grows back when released.
    /// </summary>
    public class EffectButton : BaseButtonWithNotificationTag
    {
        private const float PressedScale = 0.9f;
        private const float EffectDuration = 0.1f;

        private Vector3 restScale;

        protected override void SetupButton()
        {
            base.SetupButton();
            restScale = transform.localScale;
            downEvent += OnButtonDown;
            upEvent += OnButtonUp;
        }

        /// <summary>
        /// A button disabled or hidden while pressed is back at its size when it shows again.
        /// </summary>
        protected override void OnDisable()
        {
            base.OnDisable();
            transform.DOKill();
            transform.localScale = restScale;
        }

        private void OnButtonDown()
        {
            transform.DOKill();
            transform.DOScale(restScale * PressedScale, EffectDuration);
        }

        private void OnButtonUp()
        {
            transform.DOKill();
            transform.DOScale(restScale, EffectDuration);
        }
    }
}
