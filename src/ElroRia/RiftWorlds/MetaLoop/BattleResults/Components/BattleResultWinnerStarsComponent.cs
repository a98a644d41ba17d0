/*
 * Reveals the victory banner and the earned stars of a battle result as one timed sequence.
 * Configure stores the star count from the result context, and EnterState starts the chain. The
 * victory label fades in and shrinks into place, and when that tween ends the hit VFX and
 * fireworks turn on and each earned StarWithVFX is scheduled. The callback given to the last
 * scheduled star waits a further 0.5 s before calling the onComplete passed to EnterState. Each
 * StarWithVFX keeps its own pending callback and shows its image and VFX only once its delay has
 * elapsed.
 */
using System;
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class StarWithVFX : BaseUI
    {
        private Image image;
        private GameObject vfx;
        private Action onAnimationCompleteAction;

        /// <summary>
        /// The star image and its VFX start hidden, so nothing is visible until DoAnimation runs
        /// after the delay.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            image = this.GetUIComponent<Image>("Star");
            vfx = GetGameObject("VFX");
            vfx.SetActive(false);
            image.gameObject.SetActive(false);
        }

        public void Animate(float delay, Action onComplete = null)
        {
            onAnimationCompleteAction = onComplete;
            TimedActionHelper.GameActionIn(DoAnimation, delay);
        }

        private void DoAnimation()
        {
            image.gameObject.SetActive(true);
            vfx.SetActive(true);
            // The callback fires as soon as the star is shown, not when its VFX ends.
            onAnimationCompleteAction?.Invoke();
        }
    }

    public class WinnerStarsBattleResultComponent : BaseUI, IBattleResultComponent, ILinearState
    {
        private TextMeshProUGUI victoryText;
        private GameObject victoryVFX;
        private GameObject fireworksVFX;
        private StarWithVFX[] resultStars;
        private int starCount;
        private Action onAnimationCompleteAction;

        protected override void Awake()
        {
            base.Awake();
            resultStars = GetComponentsInChildren<StarWithVFX>();
            victoryVFX = GetGameObject("WinBG/HitVFX");
            victoryText = this.GetUIComponent<TextMeshProUGUI>("WinBG/VictoryLabel");
            fireworksVFX = GetGameObject("Fireworks");
            victoryVFX.SetActive(false);
            victoryText.gameObject.SetActive(false);
            fireworksVFX.SetActive(false);
        }

        #region IBattleResultComponent

        public void Configure(ResultScreenContext context)
        {
            starCount = context.Stars;
        }

        #endregion

        #region ILinearState

        public void EnterState(Action onComplete)
        {
            onAnimationCompleteAction = onComplete;
            AnimateVictory();
        }

        #endregion

        private void AnimateVictory()
        {
            victoryText.gameObject.SetActive(true);
            victoryText.alpha = 0;
            victoryText.DOFadeText(1f, .5f);
            // From() makes the label start at scale 5 and shrink to its set scale over 0.5 s with
            // OutBack overshoot 0.5, while the fade runs in parallel. OnVictoryEntered fires when
            // the scale tween ends.
            victoryText.transform.DOScale(5, .5f).From().SetEase(Ease.OutBack, 0.5f).OnComplete(OnVictoryEntered);
        }

        private void OnVictoryEntered()
        {
            victoryVFX.SetActive(true);
            AnimateStars();
        }

        private void AnimateStars()
        {
            fireworksVFX.SetActive(true);

            // Only the earned stars are revealed, spaced 0.3s apart. Only the star at index
            // starCount-1 carries the completion callback.
            for(int i = 0; i < resultStars.Length && i < starCount; i++)
            {
                var star = resultStars[i];
                // Example: with 3 stars the delays are 0, 0.3 and 0.6 s, so the last star appears
                // 0.6 s after the fireworks.
                var delay = i * 0.3f;
                if(i == starCount - 1)
                {
                    star.Animate(delay, OnStarsAniamted);
                }
                else
                {
                    star.Animate(delay);
                }
            }
        }

        private void OnStarsAniamted()
        {
            // Holds the hand-off to the next state for 0.5 s after the last star shows. With 3
            // stars that is about 1.1 s after AnimateStars.
            TimedActionHelper.GameActionIn(onAnimationCompleteAction, 0.5f);
        }
    }
}
