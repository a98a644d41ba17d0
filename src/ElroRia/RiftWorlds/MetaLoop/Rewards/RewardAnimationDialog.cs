/*
 * Popup that plays the reward reveal. When its context arrives, it fades the backdrop in and plays
 * the open-chest sound. It then builds list items from the context's reward and hands them to the
 * reward animation controller. Closing starts from the close button, from an item's post-action
 * callback, or when the controller reports no rewards left. Each path goes through
 * StartCloseAnimation, which runs once per context, hides the button, moves the rewards out and
 * fades the backdrop.
 */
using System.Collections.Generic;
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Context;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Rewards
{
    public class RewardAnimationDialog : BasePopup
    {
        private Image background;
        private BaseButton closeButton;
        private RewardAnimationController rewardAnimationController;
        private RewardContext context;

        /// <summary>
        /// Reset to false each time a new context is applied, so a reused popup can close again.
        /// </summary>
        private bool closeProcessRunning;

        protected override void SetupDialog()
        {
            base.SetupDialog();

            background = GetUIComponent<Image>("UICanvas/CatchAllBackground");

            closeButton = GetUIComponent<BaseButton>("UICanvas/Background/CloseButton");
            rewardAnimationController = GetUIComponent<RewardAnimationController>("UICanvas/Background/RewardAnimationPanel");
            rewardAnimationController.SetUpTooltips();
            rewardAnimationController.RewardsUpdated += OnRewardsUpdated;

            // The controller passes this to its grid's MoveOut, so Close is tied to the move-out
            // animation rather than called directly by StartCloseAnimation.
            rewardAnimationController.OnCloseAction = Close;
        }

        protected override void RegisterView()
        {
            base.RegisterView();

            closeButton.SetVisible(true);
            closeButton.AddPressedListener(OnPressedOk);

            rewardAnimationController.RegisterView();
            rewardAnimationController.RewardPostActionCallback = ButtonClickCallBack;
        }

        protected override void UnRegisterView()
        {
            closeButton.RemoveAllPressedListeners();

            rewardAnimationController.UnRegisterView();
            rewardAnimationController.RewardPostActionCallback = null;

            base.UnRegisterView();
        }

        protected override void OnContextChanged()
        {
            base.OnContextChanged();

            context = GetContext<RewardContext>();
           
            // Starts fully transparent and fades to 70 percent opacity over 2 seconds.
            background.color = new Color(0, 0, 0, 0);
            background.DOFade(0.7f, 2f);

            const UISounds openChestSound = UISounds.OpenChest;
            UIAudioManager.Instance.PlaySound(openChestSound);

            // EnableActions from the context is passed through to the item builder along with the
            // reward.
            IList<BaseRewardListItem> list = RewardHelper.CreateFrom(context.Reward, context.EnableActions);
            rewardAnimationController.SetData(list);

            closeProcessRunning = false;
        }

        private void ButtonClickCallBack()
        {
            StartCloseAnimation();
        }

        private void OnRewardsUpdated()
        {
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
            if (!closeProcessRunning)
            {
                closeProcessRunning = true;

                closeButton.SetVisible(false);

                rewardAnimationController.MoveOut();

                background.DOFade(0, 2f);
            }
        }

        /// <summary>
        /// Override so that we can fire the custom on close action if we need to
        /// </summary>
        public override void Close()
        {
            base.Close();

            // Fired after base.Close, and only when the context supplies an action.
            if (context.OnCloseRewaradAction != null)
            {
                context.OnCloseRewaradAction.Fire();
            }
        }
    }
}
