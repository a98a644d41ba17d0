/*
 * Shows a guide quest's details and slides up into view or out of it with DOTween anchor tweens.
 * UpdateView records which quest id and state are displayed. It slides in only when either differs
 * from what was last loaded, so repeated updates for an unchanged quest don't replay the slide.
 * Pressing start slides out, turns interaction off for the quest source and runs the start action
 * once the slide time has passed. Pressing collect slides out before the base collect handling.
 */
using System.Collections.Generic;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Quest.ListController;
using ElroRia.RiftWorlds.MetaLoop.Rewards;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;

namespace ElroRia.RiftWorlds.MetaLoop.Quest.ListController
{
    public class GuideQuestItemView : QuestItemView
    {
        /// <summary>
        /// Seconds per slide tween, and also the delay before the start action runs, so that action
        /// fires as the slide-out ends.
        /// </summary>
        private const float slideTime = 0.4f;

        /// <summary>
        /// Set by the slide methods when a slide is requested, not when the tween finishes.
        /// </summary>
        private bool isActive;
        
        private int currentQuestDisplayed;
        private QuestStates currentQuestDisplayedState;
        /// <summary>
        /// Both start at 0 and the default QuestStates value, so a first quest with id 0 in the
        /// default state would not trigger a slide from UpdateView.
        /// </summary>
        private int lastQuestLoaded;
        private QuestStates lastQuestLoadedState;
        /// <summary>
        /// SlideIn does nothing until UpdateView has run at least once.
        /// </summary>
        private bool hasData = false;

        #region Overrides of BaseUI

        public override void UpdateView(KeyValuePair<int, QuestVO> quest)
        {
            hasData = true;
            base.UpdateView(quest);
            rewardListController.CenterElements(4);
            currentQuestDisplayed = quest.Key;
            currentQuestDisplayedState = quest.Value.State;
            
            SlideInWhenNewDataAvailable();
        }

        public virtual bool IsActive()
        {
            return isActive;
        }
        
        #endregion
        
        #region Methods
        
        public virtual void SlideIn()
        {
            if (this.hasData)
            {
                SetVisible(true);
                // Anchored Y of 0 is the in-view position; SlideOut moves the view to sizeDelta.y
                // instead.
                rectTransform.DOAnchorPosY(0.0f, slideTime);
                isActive = true;
            }
        }

        public virtual void SlideOut()
        {
            rectTransform.DOAnchorPosY(rectTransform.sizeDelta.y, slideTime);
            isActive = false;
        }

        #endregion

        #region private and protected methods

        protected virtual void SlideInWhenNewDataAvailable()
        {
            // Example: quest 7 shown in progress and then again as complete differs in state, so
            // it slides in; quest 7 complete a second time does not.
            if (currentQuestDisplayed != lastQuestLoaded ||
                currentQuestDisplayedState != lastQuestLoadedState)
            {
                SlideIn();
                // The last-loaded values only change when a slide happened; otherwise they already
                // match.
                lastQuestLoaded = currentQuestDisplayed;
                lastQuestLoadedState = currentQuestDisplayedState;
            }
        }

        #endregion

        #region Overrides

        protected override void OnPressedStart(QuestVO quest)
        {
            SlideOut();
            
            // Interaction is switched off under the Quest blocking source before the delay, so
            // input can't reach the UI while the view slides away.
            SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().Dispatch(false, BlockingSources.Quest);
            var timer = ServiceRegistry.Get<TimedActionService>();
           // The quest is captured by the lambda and ProcessPressStartAction runs through
           // TimedActionService after slideTime seconds.
           timer.Add(new GameTimedAction(() => { ProcessPressStartAction(quest); }, slideTime));
        }
        
        protected override void OnPressedCollect(QuestVO quest)
        {
            // Sliding out first means the base collect handling starts with the view already
            // moving away.
            SlideOut();
            
            base.OnPressedCollect(quest);
        }

        #endregion
    }
}
