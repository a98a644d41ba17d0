/*
 * Scales a tooltip's RectTransform between 0 and 1 with DOTween to show or hide it, or snaps the
 * scale when instant is true. In both cases the callback runs once the final scale is reached, so
 * it must not be null.
 */
using System;

using DG.Tweening;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    public abstract class AnimatedTooltip<TTooltipContext> : BaseTooltip<TTooltipContext>
    {
        public override void Show(bool instant, Action callback)
        {
            // Killing without completing drops any running show or hide tween, and the OnComplete
            // callback of an interrupted tween never fires.
            rectTransform.DOKill();
            if (!instant)
            {
                rectTransform.localScale = Vector3.zero;
                rectTransform.DOScale(1.0f, 0.2f).SetEase(Ease.OutSine).OnComplete(()=>callback());
            }
            else
            {
                rectTransform.localScale = Vector3.one;
                callback();
            }
        }

        public override void Hide(bool instant,Action callback)
        {
            rectTransform.DOKill();
            if (!instant)
            {
                // Starts from the current scale, so a tooltip whose show was interrupted shrinks
                // from wherever it stopped.
                rectTransform.DOScale(0.0f, 0.2f).SetEase(Ease.OutSine).OnComplete(()=>callback());
            }
            else
            {
                rectTransform.localScale = Vector3.zero;
                callback();
            }
        }
    }
}
