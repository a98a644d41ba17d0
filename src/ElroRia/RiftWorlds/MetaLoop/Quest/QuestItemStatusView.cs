/*
 * Shows a quest's status inside its list cell. A finished quest shows an image, and an unfinished
 * one shows its progress against the configured repetitions. The image and the label are toggled
 * together, so exactly one of them is active at a time.
 */
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.UI;
using UnityEngine.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.MetaLoop.Quest
{
    public class QuestItemStatusView : BaseUI
    {
        private Image image;
        private BaseLabel label;

        protected override void Awake()
        {
            this.image = this.GetUIComponent<Image>("Image");
            this.label = this.GetUIComponent<BaseLabel>("Label");
        }

        public virtual void UpdateView(KeyValuePair<int, QuestVO> quest)
        {
            // Any state at or above Completed in the enum's order counts as finished.
            if (quest.Value.State >= QuestStates.Completed)
            {
                this.SetImageVisible(true);
            }
            else
            {
                this.SetImageVisible(false);

                QuestConfigurationService QuestConfigService = ServiceRegistry.Get<QuestConfigurationService>();
                QuestConfigurationVO QuestConfig = QuestConfigService.GetQuest(quest.Value.Id);
                // Example: progress 3 on a quest configured with 5 repetitions reads 3/5. The
                // configuration lookup happens only for unfinished quests.
                this.label.SetLabel(quest.Value.Progress + "/" + QuestConfig.ConditionRepetitions);
            }

        }

        private void SetImageVisible(bool visible)
        {
            this.image.gameObject.SetActive(visible);
            this.label.gameObject.SetActive(!visible);
        }
    }
}
