/*
 * Shows the leader hero's model idling on the result screen and passes control on after half a
 * second. Configure sets the model from the leader hero's config id and starts the idle animation.
 * EnterState plays idle again and schedules onComplete after 0.5 s.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear;
using ElroRia.RiftWorlds.MetaLoop.Common.Heroes;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class WinnerHeroBattleResultComponent : BaseUI, IBattleResultComponent, ILinearState
    {
        private HeroModelUI heroModel;

        protected override void Awake()
        {
            base.Awake();
            heroModel = this.GetUIComponent<HeroModelUI>("WinnerModel");
        }

        #region IBattleResultComponent

        public void Configure(ResultScreenContext context)
        {
            heroModel.SetHero(context.LeaderHero.ConfigId);
            heroModel.Model.PlayAnimation(HeroAnimationStates.Idle);
        }

        #endregion

        #region ILinearState

        public void EnterState(Action onComplete)
        {
            heroModel.Model.PlayAnimation(HeroAnimationStates.Idle);
            // Unlike the GameActionIn calls in the other components, this delay goes through
            // GameActionInUnscaled.
            TimedActionHelper.GameActionInUnscaled(onComplete, .5f);
        }

        #endregion
    }
}
