/*
 * Shows the chest earned in a battle, or a slots-full notice when a win produced none, and lets
 * the player open the reward inbox from the chest slot. Configure keeps the first chest of the
 * reward and hides both chest images. EnterState completes at once when there is no chest.
 * Otherwise it drops a large chest in, shrinks it and moves it onto the small slot, then calls
 * onComplete when the shrink ends. Register and UnRegister add and clear the slot button's press
 * handler.
 */
using System;
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class PvPRewardsBattleResultComponent : BaseUI, IBattleResultComponent, IBattleResultRegisterable, ILinearState
    {
        private ChestEntity chestEntity;
        private Action onAnimationCompleteAction;
        private Image chestImage;
        private Image bigChestImage;
        private BaseButton chestButton;
        private GameObject slotsFullContainer;

        protected override void Awake()
        {
            base.Awake();
            bigChestImage = this.GetUIComponent<Image>("BigChest");
            chestImage = this.GetUIComponent<Image>("ChestPosition/Chest");
            chestButton = this.GetUIComponent<BaseButton>("ChestPosition/Background");
            slotsFullContainer = GetGameObject("ChestPosition/SlotsFull");
        }

        #region IBattleResultComponent

        public void Configure(ResultScreenContext context)
        {
            // A null reward and an empty chest list both count as no chest. Only the first chest
            // is used, even when several are given.
            var chestEntityAvailable = context.Reward != null && context.Reward.Chests.Count > 0;
            chestEntity = null;
            if(chestEntityAvailable)
            {
                chestEntity = context.Reward.Chests[0];
            }
            chestImage.gameObject.SetActive(false);
            bigChestImage.gameObject.SetActive(false);
            // "Slots full" appears only on a win that produced no chest. chestEntity is reset
            // above, so a chest from an earlier Configure on this instance does not hide the
            // notice or get animated.
            slotsFullContainer.SetActive(chestEntity == null && context.HasPlayerWon);
        }

        public void Register()
        {
            chestButton.AddPressedListener(OnPressedChest);
        }

        public void UnRegister()
        {
            chestButton.RemoveAllPressedListeners();
        }

        #endregion

        #region ILinearState

        public void EnterState(Action onComplete)
        {
            // With no chest the hand-off happens synchronously, and no callback is stored.
            var isChestAvailable = chestEntity != null;
            if(!isChestAvailable)
            {
                onComplete();
                return;
            }
            onAnimationCompleteAction = onComplete;
            bigChestImage.sprite = AssetsDatabase.ChestSpriteProvider
                .GetLargeChestIcon(chestEntity.Rarity, ChestStates.Available);
            chestImage.sprite = AssetsDatabase.ChestIconProvider.GetAsset(chestEntity.Rarity);
            bigChestImage.gameObject.SetActive(true);
            // The large chest starts transparent at six times its size. Over 0.75 s it scales to 1
            // with OutBack overshoot 1 while fading in over 0.5 s, and OnBigChestEntered fires
            // when the scale ends.
            bigChestImage.color = new Color(1, 1, 1, 0);
            bigChestImage.transform.localScale = Vector3.one * 6;
            bigChestImage.transform.DOScale(Vector3.one, .75f)
                .SetEase(Ease.OutBack, 1f)
                .OnComplete(OnBigChestEntered);
            bigChestImage.DOFade(1f, .5f);
        }

        private void OnBigChestEntered()
        {
            // After a 0.4 s pause the chest shrinks to a quarter and moves onto the small chest's
            // position in 0.5 s, so the whole entry takes about 0.75 + 0.4 + 0.5 = 1.65 s. Only
            // the scale tween carries the completion.
            bigChestImage.transform.DOScale(0.25f, .5f).SetDelay(.4f).OnComplete(OnBigChestMoved);
            bigChestImage.transform.DOMove(chestImage.transform.position, .5f).SetDelay(.4f);
        }

        private void OnBigChestMoved()
        {
            onAnimationCompleteAction();
        }

        /// <summary>
        /// Because it is protected virtual it can be overridden. Here it opens the RewardInbox
        /// dialog with a context that selects the Chest tab.
        /// </summary>
        protected virtual void OnPressedChest()
        {
            var context = new RewardInboxContext(RewardInboxTabs.Chest);
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>()
                                .Dispatch(DialogNames.RewardInbox, context);
        }

        #endregion
    }
}
