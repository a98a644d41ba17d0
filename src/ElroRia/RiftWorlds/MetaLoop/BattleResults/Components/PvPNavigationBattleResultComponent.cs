/*
 * Offers a Next button on the PvP result screen that dispatches OpenDialogSignal for the
 * LBPvPBoard dialog. It needs nothing from the result context, so Configure is empty. The press
 * listener is attached in OnEnable and all listeners are removed in OnDisable, so toggling the
 * object never stacks handlers.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class PvPNavigationBattleResultComponent : BaseUI, IBattleResultComponent
    {
        private BaseButton buttonNext;

        #region IBattleResultComponent

        public void Configure(ResultScreenContext context) { }

        #endregion

        #region BaseUI

        protected override void Awake()
        {
            base.Awake();
            buttonNext = this.GetUIComponent<BaseButton>("NextButton");
        }

        protected void OnEnable()
        {
            // Awake runs before OnEnable, so buttonNext is already assigned here.
            buttonNext.AddPressedListener(OnPressedNext);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            buttonNext.RemoveAllPressedListeners();
        }

        #endregion

        #region controller

        private void OnPressedNext()
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.LBPvPBoard);
        }

        #endregion
    }
}
