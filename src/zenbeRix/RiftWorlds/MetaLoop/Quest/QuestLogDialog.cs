/*
 * Quest log dialog with four tabs, each panel holding one quest list controller. Only the selected
 * tab's controller is registered for quest signals and asked for data; switching tabs registers
 * the new one and unregisters the rest. On opening it clears every controller's cache, so each tab
 * fetches fresh data the first time it is shown. The starting tab is the first one with completed
 * quests. The tab notification tags show completed counts per type and refresh on every quest log
 * update.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Quest.ListController;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals.Server;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Model;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;

namespace zenbeRix.RiftWorlds.MetaLoop.Quest
{
    public class QuestLogDialog : BaseDialog
    {
        /// <summary>
        /// Must match the TabPanel1 to TabPanel4 children and the four counts used for the tags and
        /// the default tab.
        /// </summary>
        private const int numberOfQuestTypes = 4;
        private ElroRia.RiftWorlds.MetaLoop.Quest.QuestTabControl tabControl;
        private ElroRia.RiftWorlds.MetaLoop.Quest.ListController.QuestListController[] questListController = new ElroRia.RiftWorlds.MetaLoop.Quest.ListController.QuestListController[numberOfQuestTypes];

        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();
            this.AddSharedComponent(DialogComponentTypes.TitleBar, true);
            this.GetSharedComponent<TitleBar>(DialogComponentTypes.TitleBar).Configure("quests_title_questlog", TitleIcons.Quest);

            this.AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
            this.GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.SCShort, true);

            this.AddSharedComponent(DialogComponentTypes.BackButton, true);
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            for (int i = 0; i < numberOfQuestTypes; i++)
            {
                // Panel paths are 1-based while array indices are 0-based, so index 0 reads
                // TabPanel1/Quests.
                this.questListController[i] = this.GetUIComponent<ElroRia.RiftWorlds.MetaLoop.Quest.ListController.QuestListController>("UICanvas/TabControl/TabPanel" + (i + 1) + "/Quests");
            }

            this.tabControl = GetUIComponent<ElroRia.RiftWorlds.MetaLoop.Quest.QuestTabControl>("UICanvas/TabControl");
            // Initialize creates the notification tags that UpdateNotificationTags writes to.
            this.tabControl.Initialize();
        }

        protected override void RegisterCore()
        {
            SignalRegistry.Get<QuestLogUpdatedSignal>().AddListener(this.UpdateNotificationTags);
        }

        protected override void RegisterView()
        {
            this.tabControl.AddTabSelectedListener(OnSelectTab);
            // InitializeViewFromCore reads tabControl.SelectedId to choose which list to register
            // and load.
            int tabToBeSelected = GetTabToBeSelected();
            this.tabControl.SelectTab(tabToBeSelected, false);
        }

        protected override void UnRegisterCore()
        {
            SignalRegistry.Get<QuestLogUpdatedSignal>().RemoveListener(this.UpdateNotificationTags);
            for (int i = 0; i < this.questListController.Length; i++)
            {
                // Unregisters every controller. UnRegisterCore does nothing on controllers that
                // are not registered.
                this.questListController[i].UnRegisterCore();
            }
        }

        protected override void UnRegisterView()
        {
            this.tabControl.RemoveTabSelectedListener(OnSelectTab);
        }

        protected override void InitializeViewFromCore()
        {
            for (int i = 0; i < this.questListController.Length; i++)
            {
                // With every cache cleared, each tab requests data again the first time it is
                // shown during this opening of the dialog.
                this.questListController[i].ClearCache();
            }

            this.questListController[this.tabControl.SelectedId].RegisterCore();
            this.questListController[this.tabControl.SelectedId].RequestData();
            this.UpdateNotificationTags();
            this.SetUserInteractionEnabled(true);
        }

        private void OnSelectTab(int selected)
        {
            for (int i = 0; i < this.questListController.Length; i++)
            {
                // Example: selecting tab 2 registers controller 2 and calls RequestData, which
                // sends only if its cache is clear; controllers 0, 1 and 3 are unregistered.
                if (i == selected)
                {
                    this.questListController[i].RegisterCore();
                    this.questListController[i].RequestData();
                }
                else
                {
                    this.questListController[i].UnRegisterCore();
                }
            }

            // Clears any quest selection left in the list that is now shown.
            this.questListController[this.tabControl.SelectedId].UnSelect();
        }

        private void UpdateNotificationTags()
        {
            QuestModel model = ModelRegistry.Get<QuestModel>();

            // Tag indices follow tab order: daily, weekly, monthly, epic.
            this.tabControl.SetNotificationTagNumber(0, model.NumberOfCompletedDailyQuests);
            this.tabControl.SetNotificationTagNumber(1, model.NumberOfCompletedWeeklyQuests);
            this.tabControl.SetNotificationTagNumber(2, model.NumberOfCompletedMonthlyQuests);
            this.tabControl.SetNotificationTagNumber(3, model.NumberOfCompletedEpicQuests);
        }

        private int GetTabToBeSelected()
        {
            QuestModel model = ModelRegistry.Get<QuestModel>();

            // The first tab with any completed quests wins, checked in daily, weekly, monthly,
            // epic order. Example: daily 0, weekly 2 and epic 1 selects tab 1. If none have
            // completed quests, it falls back to tab 0.
            if (model.NumberOfCompletedDailyQuests > 0)
            {
                return 0;
            }

            if (model.NumberOfCompletedWeeklyQuests > 0)
            {
                return 1;
            }

            if (model.NumberOfCompletedMonthlyQuests > 0)
            {
                return 2;
            }

            if (model.NumberOfCompletedEpicQuests > 0)
            {
                return 3;
            }

            // default tab
            return 0;
        }
    }
}
