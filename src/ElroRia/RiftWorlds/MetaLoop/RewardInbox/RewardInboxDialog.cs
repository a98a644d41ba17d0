/*
 * Reward inbox dialog that surrounds a tab control with a title bar, a short soft-currency bar and
 * a back button. Each register, unregister and initialize step runs the base dialog's version
 * first and then forwards to the tab control, so the tabs follow the dialog's lifecycle. The
 * starting tab comes from an optional RewardInboxContext.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Signals;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class RewardInboxDialog : BaseDialog
    {
        private RewardInboxTabControl tabControl;

        public RewardInboxDialog()
        {
            
        }

        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();
            
            // Each component is added before GetSharedComponent fetches it for configuration.
            AddSharedComponent(DialogComponentTypes.TitleBar, true);
            var titleBar = GetSharedComponent<TitleBar>(DialogComponentTypes.TitleBar);
            titleBar.Configure("rewardinbox_title", TitleIcons.RewardInbox);
            AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
            var scBar = GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar);
            scBar.Configure(CurrencyBars.SCShort, true);
            AddSharedComponent(DialogComponentTypes.BackButton, true);
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();
            tabControl = GetUIComponent<RewardInboxTabControl>("UICanvas/TabControl");
            tabControl.Initialize();
        }

        protected override void RegisterCore()
        {
            base.RegisterCore();
            // Tab listeners are attached with the dialog's own core and view registration and
            // removed in the matching UnRegister methods.
            tabControl.RegisterCore();
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            tabControl.RegisterView();
        }

        protected override void UnRegisterCore()
        {
            base.UnRegisterCore();
            tabControl.UnRegisterCore();
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            tabControl.UnRegisterView();
        }

        protected override void InitializeViewFromCore()
        {
            base.InitializeViewFromCore();
            // The data request goes out before the tabs initialise and before interaction is
            // enabled.
            SignalRegistry.Get<GetRewardInboxDataSignal>().Dispatch();

            // Let tabs handle initialization.
            tabControl.InitializeViewFromCore();

            // Enable interaction after initialization is complete.
            SetUserInteractionEnabled(true);
        }

        protected override void InitializeView()
        {
            base.InitializeView();

            var context = GetContext<RewardInboxContext>();
            // Without a context the tab control chooses the tab itself; with one, the enum value
            // is used directly as the tab index.
            if (context == null)
            {
                tabControl.SelectBestTab();
            }
            else
            {
                tabControl.SelectTab((int) context.OpenWithTab, false);
            }
        }
    }
}
