/*
 * Pause menu shown during a fight. Opening it pauses the game's time scale before the popup
 * appears, and closing it unpauses after the popup is gone. Continue just closes the popup. Quit
 * only dispatches QuitBattleSignal, leaving the battle exit to whatever listens for that signal.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase
{
    public class BattlePauseMenuPopupDialog : PopupWithClose
    {
        private BaseButton continueBattleButton;
        private BaseButton quitBattleButton;

        protected override void SetupDialog()
        {
            base.SetupDialog();
            // Buttons are looked up by path during setup, which must happen before RegisterView
            // attaches the listeners.
            continueBattleButton = GetUIComponent<BaseButton>("UICanvas/Background/ButtonBar/ContinueBattleButton");
            quitBattleButton = GetUIComponent<BaseButton>("UICanvas/Background/ButtonBar/QuitBattleButton");
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            continueBattleButton.AddPressedListener(OnContinueBattlePressed);
            quitBattleButton.AddPressedListener(OnQuitBattlePressed);
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            continueBattleButton.RemovePressedListener(OnContinueBattlePressed);
            quitBattleButton.RemovePressedListener(OnQuitBattlePressed);
        }

        public override void Open()
        {
            // Pausing happens before base.Open, so the game is already paused while the popup is
            // shown.
            ExternalDependenciesRegistry.Get<ITimeScaleProvider>().SetPaused(true);
            base.Open();
        }

        public void OnContinueBattlePressed()
        {
            // Continue goes through Close, so it also lifts the pause.
            Close();
        }

        public override void Close()
        {
            base.Close();
            // Unpausing happens only after base.Close has finished.
            ExternalDependenciesRegistry.Get<ITimeScaleProvider>().SetPaused(false);
        }

        private void OnQuitBattlePressed()
        {
            // Quit neither closes the popup nor unpauses here; the time scale stays paused unless
            // Close runs later.
            SignalRegistry.Get<QuitBattleSignal>().Dispatch();
        }
    }
}
