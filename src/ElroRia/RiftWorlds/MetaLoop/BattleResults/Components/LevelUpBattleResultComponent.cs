/*
 * Runs the level-up step of the result screen as a linear state with no view of its own.
 * EnterState reads the current player and the last level-up reward from the player service. If
 * there is a reward, it opens the unit-unlocked popup with the player's level and that reward,
 * then waits for that popup to close. Otherwise it completes at once. Configure does nothing.
 */
using System;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear;
using ElroRia.RiftWorlds.Helpers.General;
using ElroRia.RiftWorlds.MetaLoop.LevelUp;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class LevelUpBattleResultComponent : IBattleResultComponent, ILinearState
    {
        private Action onAnimationCompleteAction;
        
        public void Configure(ResultScreenContext context)
        {
            
        }

        public void EnterState(Action onComplete)
        {
            onAnimationCompleteAction = onComplete;
            
            PlayerService playerService = ServiceRegistry.Get<PlayerService>();
            PlayerVO playerVo = playerService.GetCurrentPlayer();
            
            Log.Info(LogCategory.GameLogic, 5, "player level: "+ playerVo.Level +" player xp: "+playerVo.Xp);

            RewardVO rewardVo = playerService.GetLastLevelUpReward();
            if (rewardVo != null)
            {
                // The player's current level is passed as the new level. It is not worked out from
                // XP here.
                int newLevel = playerVo.Level;
                PlayerLevelUpContext context = new PlayerLevelUpContext(newLevel, rewardVo);


                SignalRegistry<PopupNames, RiftWorldsClient.UICommunication.WindowManager.TransitionContext>
                    .Get<OpenPopupSignal>()
                    .Dispatch(PopupNames.UNIT_UNLOCKED, context);
                
                // Added after the popup is dispatched. It stays registered until a UNIT_UNLOCKED
                // close arrives, and closes of other popups are ignored.
                SignalRegistry<PopupNames>.Get<ClosedPopupSignal>().AddListener(OnPopupClosed);
            }
            else
            {
                onAnimationCompleteAction.Invoke();
            }
        }


        private void OnPopupClosed(PopupNames popup)
        {
            if (popup == PopupNames.UNIT_UNLOCKED)
            {
                // Removed before completing, so a later close of the same popup cannot invoke this
                // state's callback again.
                SignalRegistry<PopupNames>.Get<ClosedPopupSignal>().RemoveListener(OnPopupClosed);
                onAnimationCompleteAction.Invoke();
            }
        }
    }
}
