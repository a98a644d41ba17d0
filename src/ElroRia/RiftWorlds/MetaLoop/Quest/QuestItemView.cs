/*
 * Renders one quest as a cell in the quest list: its localized name and description, status view,
 * collect and start buttons, collected marker, and a reward list built from the quest's configured
 * reward. Pressing collect dispatches a reward request with the quest id, and QuestListController
 * handles the response. Pressing start asks the guide service to navigate to the quest. The reward
 * list's view listeners follow the cell's enable and disable. Labels, buttons and the status view
 * are null-checked before use, but the reward list controller is not.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.BattleSetup;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Quest.ListController;
using ElroRia.RiftWorlds.MetaLoop.Rewards;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Quest
{
    public class QuestItemView : ScrollListCellView<KeyValuePair<int, QuestVO>>
    {
        private BaseButton collectButton;
        private BaseButton startButton;
        private BaseLabel collectedLabel;

        protected BaseLabel nameLabel;
        protected BaseLabel descriptionLabel;
        protected RewardListController rewardListController;
        private QuestItemStatusView statusView;
        private Image background;

        protected override void Awake()
        {
            base.Awake();

            // The cell's own click button sits on this same object rather than on a named child.
            this.Button = GetComponent<BaseButton>();
            this.background = this.GetUIComponent<Image>("BackgroundLeft");
            this.SelectedBackground = this.GetGameObject("SelectedBackgroundLeft");
            this.nameLabel = this.GetUIComponent<BaseLabel>("NameLabel");
            this.descriptionLabel = this.GetUIComponent<BaseLabel>("DescriptionLabel");
            this.rewardListController = this.GetUIComponent<RewardListController>("RewardsList/Controller");
            this.statusView = this.GetUIComponent<QuestItemStatusView>("StatusView");
            this.collectButton = this.GetUIComponent<BaseButton>("CollectButton");
            this.startButton = this.GetUIComponent<BaseButton>("StartButton");
            this.collectedLabel = this.GetUIComponent<BaseLabel>("CollectedLabel");

            // Tooltips are set up once here, while listener registration is repeated on each
            // enable.
            this.rewardListController.SetUpTooltips();
        }

        /// <summary>
        /// Registers the reward list's view listeners each time the cell becomes active; OnDisable
        /// balances this.
        /// </summary>
        protected void OnEnable()
        {
            this.rewardListController.RegisterView();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            this.rewardListController.UnRegisterView();
        }

        public override void UpdateView(KeyValuePair<int, QuestVO> quest)
        {
            QuestTextIdService questTextIdService = ServiceRegistry.Get<QuestTextIdService>();
            if (this.nameLabel != null)
            {
                this.nameLabel.SetLabel(questTextIdService.LocalizeName(quest.Value.Id));
            }
            if (this.descriptionLabel != null)
            {
                this.descriptionLabel.SetLabel(questTextIdService.LocalizeDescription(quest.Value.Id));
            }

            if (this.statusView != null)
            {
                this.statusView.UpdateView(quest);
            }
            if (this.collectButton != null)
            {
                // Collect appears only in the Completed state; Claimed hides it and shows the
                // collected label instead.
                this.collectButton.SetVisible(quest.Value.State == QuestStates.Completed);
                // Cells are reused for other quests, so the old listeners are removed before a new
                // one bound to this quest is added. Without the removal, a single press would fire
                // once for every quest the cell has shown.
                this.collectButton.RemoveAllPressedListeners();
                this.collectButton.AddPressedListener(() => { this.OnPressedCollect(quest.Value); });
            }
            if (this.startButton != null)
            {
                // Start shows for states up to InProgress, and only when the guide service can
                // navigate to that quest.
                this.startButton.SetVisible(quest.Value.State <= QuestStates.InProgress && ServiceRegistry.Get<GuideQuestService>().CanNavigateToQuest(quest.Value.Id));
                this.startButton.RemoveAllPressedListeners();
                this.startButton.AddPressedListener(() => { this.OnPressedStart(quest.Value); });
            }
            if (this.collectedLabel != null)
            {
                this.collectedLabel.SetVisible(quest.Value.State == QuestStates.Claimed);
            }

            QuestConfigurationService QuestConfigService = ServiceRegistry.Get<QuestConfigurationService>();
            // Unlike the status view, this lookup runs for every state, and QuestConfig is
            // dereferenced without a check, so each quest id must exist in the quest
            // configuration.
            QuestConfigurationVO QuestConfig = QuestConfigService.GetQuest(quest.Value.Id);

            RewardConfigurationService RewardConfigService = ServiceRegistry.Get<RewardConfigurationService>();
            RewardConfigurationVO RewardConfig = RewardConfigService.GetRewardById(QuestConfig.RewardId);

            // Reward items are rebuilt from the reward configuration on every update rather than
            // taken from the quest data.
            IList<BaseRewardListItem> rewardItems = RewardHelper.CreateFrom(RewardConfig, true);

            this.rewardListController.UpdateData(rewardItems);
        }

        public override void SetSelected(bool selected)
        {
            base.SetSelected(selected);
            if (this.background != null)
            {
                // Selected cells hide the plain left background, and unselected cells show it
                // again.
                this.background.enabled = !selected;
            }
        }

        /// <summary>
        /// Sends only the quest id. QuestListController listens for the response, opens the reward
        /// popup and requests the quest log again.
        /// </summary>
        protected virtual void OnPressedCollect(QuestVO quest)
        {
            SignalRegistry<int>.Get<CollectQuestRewardRequestSignal>().Dispatch(quest.Id);
        }

        protected virtual void OnPressedStart(QuestVO quest)
        {
            ProcessPressStartAction(quest);
        }

        /// <summary>
        /// Kept apart from OnPressedStart so that subclasses overriding it can still reuse the
        /// guide navigation.
        /// </summary>
        protected void ProcessPressStartAction(QuestVO quest)
        {
            GuideQuestService guideQuestService = ServiceRegistry.Get<GuideQuestService>();
            guideQuestService.GuideToQuest(quest.Id);
        }

    }
}
