/*
 * Runs the PvE reward step of the result screen as a linear state. Configure keeps the context's
 * reward and hides the panel. EnterState fades the background in, turns the reward into list
 * items, hands them to the animation controller, shows the panel and plays a collect sound. The
 * close button, the controller's post-action callback and an empty item count each start the close
 * animation. When the controller's close action fires, the panel hides and the EnterState callback
 * runs.
 */
using DG.Tweening;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear;
using ElroRia.RiftWorlds.MetaLoop.Rewards;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class PvERewardsBattleResultComponent : BaseUI, IBattleResultComponent, ILinearState
    {

        private Image background;
        private BaseButton closeButton;
        private RewardAnimationController rewardAnimationController;
        RewardVO reward;
        private Action onAnimationCompleteAction;

        protected override void Awake()
        {
            base.Awake();
            background = this.GetUIComponent<Image>("CatchAllBackground");
            closeButton = this.GetUIComponent<BaseButton>("Background/CloseButton");
            rewardAnimationController = this.GetUIComponent<RewardAnimationController>("Background/RewardAnimationPanel");
            // These hooks are set once in Awake, so they persist across disable and enable. View
            // registration and the post-action callback are redone on each enable.
            rewardAnimationController.SetUpTooltips();
            rewardAnimationController.RewardsUpdated += OnRewardsUpdated;
            // This close action is what finishes the state. StartCloseAnimation only asks the
            // controller to move out.
            rewardAnimationController.OnCloseAction = OnRewardsExited;

        }

        protected void OnEnable()
        {
            closeButton.SetVisible(true);
            closeButton.AddPressedListener(OnPressedOk);
            rewardAnimationController.RegisterView();
            rewardAnimationController.RewardPostActionCallback = new Action(ButtonClickCallBack);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            closeButton.RemoveAllPressedListeners();
            rewardAnimationController.UnRegisterView();
            rewardAnimationController.RewardPostActionCallback = null;
        }

        public void Configure(ResultScreenContext context)
        {
            // Only stored here. It is converted to list items in EnterState.
            reward = context.Reward;
            SetVisible(false);
        }

        private void ButtonClickCallBack()
        {
            StartCloseAnimation();
        }

        private void OnRewardsUpdated()
        {
            // When every reward item is gone, the step closes itself without a button press.
            if (rewardAnimationController.GetDataCount() == 0)
            {
                StartCloseAnimation();
            }
        }

        private void OnPressedOk()
        {
            StartCloseAnimation();
        }

        private void StartCloseAnimation()
        {
            // Reached from the button, the post-action callback or an empty reward list. Hiding
            // the button blocks further presses.
            closeButton.SetVisible(false);
            rewardAnimationController.MoveOut();
            background.DOFade(0, 1);
        }

        private void OnRewardsExited()
        {
            SetVisible(false);
            onAnimationCompleteAction.Invoke();
        }

        public void EnterState(Action onComplete)
        {
            // The same fade-in as the hero XP step: remember the alpha, clear to transparent
            // black, then tween back over 0.5 s.
            float alpha = background.color.a;
            background.color = new Color(0f, 0f, 0f, 0f);
            background.DOFade(alpha, 0.5f);
            onAnimationCompleteAction = onComplete;
            IList<BaseRewardListItem> rewards = RewardHelper.CreateFrom(reward, true);
            rewardAnimationController.SetData(rewards);
            SetVisible(true);

            UIAudioManager.Instance.PlaySound(UISounds.CollectReward);
        }
    }
}
