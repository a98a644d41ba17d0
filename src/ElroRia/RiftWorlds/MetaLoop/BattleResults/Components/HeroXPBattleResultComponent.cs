/*
 * Runs the hero XP step of the result screen as a linear state. Configure loads the XP gain from a
 * PvE context and hides the panel. EnterState fades the background in, shows the panel and plays
 * the XP animations. The close button then starts a fade-out, and when the controller's move-out
 * finishes, the panel hides and the callback given to EnterState runs.
 */
using DG.Tweening;
using ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class HeroXPBattleResultComponent : BaseUI, IBattleResultComponent, ILinearState
    {

        private Image background;
        private BaseButton closeButton;
        private XpGainController xpGainController;
        private Action onAnimationCompleteAction;

        protected override void Awake()
        {
            base.Awake();
            background = this.GetUIComponent<Image>("CatchAllBackground");
            closeButton = this.GetUIComponent<BaseButton>("CloseButton");
            xpGainController = this.GetUIComponent<XpGainController>("XpGainController");
        }

        public void Configure(ResultScreenContext context)
        {
            // The `as` cast yields null for any non-PvE context, so Configure needs a PvE context
            // for the next line to work.
            PvEResultScreenContext pveContext = context as PvEResultScreenContext;
            xpGainController.UpdateData(pveContext.HeroXpGain);
            // Kept hidden until EnterState shows it.
            SetVisible(false);
        }

        protected void OnEnable()
        {
            closeButton.SetVisible(true);
            closeButton.AddPressedListener(OnPressedOk);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            closeButton.RemoveAllPressedListeners();
        }



        private void OnPressedOk()
        {
            StartCloseAnimation();
        }

        private void StartCloseAnimation()
        {
            closeButton.SetVisible(false);
            // The state ends when MoveOut finishes, not when the one-second background fade ends.
            xpGainController.MoveOut(OnAnimationFinished);
            background.DOFade(0, 1);
        }

        private void OnAnimationFinished()
        {
            SetVisible(false);
            onAnimationCompleteAction.Invoke();
        }

        public void EnterState(Action onComplete)
        {
            // Remembers the background's configured alpha, sets it to transparent black, then
            // tweens back to that alpha over 0.5 s. The colour ends up black whatever its original
            // RGB was.
            float alpha = background.color.a;
            background.color = new Color(0f, 0f, 0f, 0f);
            background.DOFade(alpha, 0.5f);
            // Stored here so that OnAnimationFinished can complete the state later.
            onAnimationCompleteAction = onComplete;
            SetVisible(true);
            xpGainController.PlayAnimations();
        }
    }
}
