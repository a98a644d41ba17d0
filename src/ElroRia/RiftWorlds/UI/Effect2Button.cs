using DG.Tweening;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// A button with a notification tag that bounces when pressed: its scale springs out and swings
    /// back to its size.
    /// </summary>
    public class Effect2Button : BaseButtonWithNotificationTag
    {
        private const float EffectDuration = 0.3f;
        private static readonly Vector3 Punch = new Vector3(0.1f, 0.1f, 0f);

        private Vector3 restScale;

        protected override void SetupButton()
        {
            base.SetupButton();
            restScale = transform.localScale;
        }

        public override void OnPressed()
        {
            // A bounce still running starts again from the button's own size.
            transform.DOKill();
            transform.localScale = restScale;
            transform.DOPunchScale(Punch, EffectDuration);
            base.OnPressed();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            transform.DOKill();
            transform.localScale = restScale;
        }
    }
}
