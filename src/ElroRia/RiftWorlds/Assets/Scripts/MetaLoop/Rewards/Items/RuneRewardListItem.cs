/*
 * Presents a rune reward as a list item whose action button sells the rune. Pressing the button
 * stores the caller's status callback and opens the rune-sell popup with a sell context. It then
 * subscribes to the sell-cancelled and sell-response signals. Either signal unsubscribes both
 * handlers again. A response for this item's rune id reports the item as removed through the
 * stored callback, which lets the owning list drop it. The view gets the rune's star display and
 * one of two tooltip elements, chosen by whether the entity carries a possible-reward
 * configuration.
 */
using System;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items
{
    public class RuneRewardListItem : RewardListItem<RuneRewardEntity>
    {
        /// <summary>
        /// Set on each button press and read when the sell response arrives. It is the only link
        /// from this item back to the list that owns it.
        /// </summary>
        private BaseRewardListItem.OnItemStatusChanged operationCallback;

        public RuneRewardListItem(RuneRewardEntity reward, BaseRewardListItemContext context)
            : base(reward, context)
        {
        }

        protected override string PathToPrefab
        {
            get { return "Prefabs/MetaLoop/Common/RuneStarLevelComponent"; }
        }

        public override int ItemId
        {
            get { return rewardEntity.Reward.RuneId; }
        }

        public override string GetShortLocalizedDescription()
        {
            return rewardEntity.Amount.ToString();
        }

        public override string GetLocalizedDescription()
        {
            return RunesHelper.GetFullRuneName(rewardEntity.Reward);
        }

        public override Sprite GetIcon()
        {
            // The drop configuration looked up by rune id supplies the rune type. The sprite set
            // for that type gives the filled shape used as the icon.
            RuneDropConfigVO dropConfig = ServiceRegistry.Get<RunesConfigurationService>().GetRuneDropConfigForId(rewardEntity.Reward.RuneId);
            return RuneSpritesProvider.GetRuneSprites(dropConfig.RuneTypeId).FillShape;
        }

        public override string ActionButtonLocaKey
        {
            get { return "runes_button_sell"; }
        }

        public override void OnActionButtonClicked(OnItemStatusChanged callback, Action postActionCallback = null)
        {
            // Stored before the popup opens because the result comes later through a signal
            // handler, not as a return value.
            operationCallback = callback;
            RuneSell(rewardEntity.Reward);
        }

        private void RuneSell(RuneVO rune)
        {
            CostVO cost = ServiceRegistry.Get<RunesConfigurationService>().GetRuneSellCost(rune);
            // Stays -1 when no battle is active; otherwise the current battle's id goes into the
            // sell context.
            int battleId = -1;
            if (ModelRegistry.Get<BattleModel>().Battle != null)
            {
                battleId = ModelRegistry.Get<BattleModel>().Battle.Id;
            }

            // The hero id is passed as 0, so the logged hero is 0 for every sell started here.
            RuneOperationContext sellRuneContext = new RuneOperationContext(0, rune.RuneId, RuneOperationType.Sell, cost, battleId);
            Log.Info(LogCategory.UI, 1, string.Format("OnSellPressed, hero={0}, type={1}", sellRuneContext.HeroId, sellRuneContext.RuneId));
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.RuneSell, sellRuneContext);

            // The HasListener check means a second press before the popup resolves does not add
            // the same handler again.
            if (!SignalRegistry.Get<RuneSellCancelledSignal>().HasListener(OnRuneSellCancelled))
            {
                SignalRegistry.Get<RuneSellCancelledSignal>().AddListener(OnRuneSellCancelled);
            }

            if (!SignalRegistry<int>.Get<RuneSellResponseSignal>().HasListener(OnRuneSellSuccess))
            {
                SignalRegistry<int>.Get<RuneSellResponseSignal>().AddListener(OnRuneSellSuccess);
            }
        }

        protected override void ConfigureView()
        {
            RuneStarLevelComponent runeStars = viewGameObject.GetComponent<RuneStarLevelComponent>();
            runeStars.UpdateRuneData(rewardEntity.Reward);

            // With a possible-reward configuration the tooltip receives the whole entity;
            // otherwise it receives only the rune. base.ConfigureView is not called on this path.
            if (rewardEntity.PossibleRewardConfiguration != null)
            {
                viewGameObject.RequireComponent<RuneRewardTooltipElement>().TooltipContext = rewardEntity;
            }
            else
            {
                viewGameObject.RequireComponent<RuneTooltipElement>().TooltipContext = rewardEntity.Reward;
            }
        }

        protected override void RecycleView()
        {
            // Takes the same branch as ConfigureView, so the tooltip element that received a
            // context is the one that gets cleared.
            if (rewardEntity.PossibleRewardConfiguration != null)
            {
                viewGameObject.RequireComponent<RuneRewardTooltipElement>().TooltipContext = null;
            }
            else
            {
                viewGameObject.RequireComponent<RuneTooltipElement>().TooltipContext = null;
            }

            base.RecycleView();
        }

        private void RemoveListeners()
        {
            if (SignalRegistry.Get<RuneSellCancelledSignal>().HasListener(OnRuneSellCancelled))
            {
                SignalRegistry.Get<RuneSellCancelledSignal>().RemoveListener(OnRuneSellCancelled);
            }

            if (SignalRegistry<int>.Get<RuneSellResponseSignal>().HasListener(OnRuneSellSuccess))
            {
                SignalRegistry<int>.Get<RuneSellResponseSignal>().RemoveListener(OnRuneSellSuccess);
            }
        }

        private void OnRuneSellSuccess(int runeId)
        {
            // Both handlers are removed on any response, even one for a different rune, so one
            // press handles at most one response.
            RemoveListeners();

            // The response carries the sold rune's id. Only a match reports this item as Removed,
            // and the id it reports is the one ItemId returns, so the list can find the entry.
            if (runeId == rewardEntity.Reward.RuneId)
            {
                operationCallback(new ItemOperationContext(ItemOperationStatus.Removed, runeId));
            }
        }

        private void OnRuneSellCancelled()
        {
            RemoveListeners();
        }

        public override bool HasCustomAction
        {
            // A rune id of -1 never gets the sell button. The button also requires the Runes
            // content gate to be unlocked.
            get { return rewardEntity.Reward.RuneId != -1 && ServiceRegistry.Get<ContentGateService>().IsContentUnlocked(ContentGateTypes.Runes); }
        }
    }
}
