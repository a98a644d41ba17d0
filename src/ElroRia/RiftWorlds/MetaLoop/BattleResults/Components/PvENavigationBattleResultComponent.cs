/*
 * Handles the navigation buttons on the PvE result screen. The buttons are wired while the object
 * is enabled and cleared on disable. Next and again dispatch signals that start the next PvE
 * battle or restart the current one, and the world map button opens the PvE dialog. Configure
 * shows the next button only when the player won.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class PvENavigationBattleResultComponent : BaseUI, IBattleResultComponent
    {
        private BaseButton buttonWorldMap;
        private BaseButton buttonAgain;
        private BaseButton buttonNext;

        protected override void Awake()
        {
            base.Awake();

            buttonWorldMap = this.GetUIComponent<BaseButton>("Buttons/ButtonWorldMap");
            buttonAgain = this.GetUIComponent<BaseButton>("Buttons/ButtonAgain");
            buttonNext = this.GetUIComponent<BaseButton>("Buttons/ButtonNext");
        }

        protected void OnEnable()
        {
            // Added on every enable and all removed on disable, so repeated enable and disable
            // cycles do not stack duplicate handlers.
            buttonWorldMap.AddPressedListener(OnPressedWorldMap);
            buttonNext.AddPressedListener(OnPressedNext);
            buttonAgain.AddPressedListener(OnPressedAgain);
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            buttonWorldMap.RemoveAllPressedListeners();
            buttonNext.RemoveAllPressedListeners();
            buttonAgain.RemoveAllPressedListeners();
        }

        private void OnPressedNext()
        {
            SignalRegistry.Get<StartNextPvEBattleSignal>().Dispatch();
        }

        private void OnPressedAgain()
        {
            SignalRegistry.Get<RestartPvEBattleSignal>().Dispatch();
        }

        private void OnPressedWorldMap()
        {
            // Opens the PvE dialog with a null transition context.
            SignalRegistry<DialogNames, RiftWorldsClient.UICommunication.WindowManager.TransitionContext>.Get<OpenDialogSignal>()
                .Dispatch(DialogNames.PVE_DIALOG, null);
        }

        public void Configure(ResultScreenContext context)
        {
            // Next is hidden after a loss, which leaves only retry and the world map.
            buttonNext.SetVisible(context.HasPlayerWon);
        }
    }
}
