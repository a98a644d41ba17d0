/*
 * Bottom bar variant of the quest cell that slides down out of view and back up with a one-second
 * tween. It remembers its resting position and height from Awake, so SlideOut moves it down by
 * exactly its own height. For guide quests its name label gets a fixed string instead of the
 * quest's own localized name.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using DG.Tweening;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.MetaLoop.Quest
{
    public class QuestLogBottomBar : QuestItemView
    {
        private float yPos;
        private float height;

        protected override void Awake()
        {
            base.Awake();
            this.yPos = this.rectTransform.anchoredPosition.y;
            this.height = this.rectTransform.sizeDelta.y;
        }

        public override void UpdateView(KeyValuePair<int, QuestVO> quest)
        {
            // The base view already sets both labels, and they are set again here without null
            // checks, so this bar needs both labels.
            base.UpdateView(quest);

            QuestTextIdService questTextIdService = ServiceRegistry.Get<QuestTextIdService>();
            if (quest.Value.Type == QuestTypes.QuestGuide)
            {
                this.nameLabel.SetLabel("quests_label_guide_objective");
            }
            else
            {
                this.nameLabel.SetLabel(questTextIdService.LocalizeName(quest.Value.Id));
            }

            this.descriptionLabel.SetLabel(questTextIdService.LocalizeDescription(quest.Value.Id));
        }

        public void SlideOut()
        {
            // Example: resting at y 0 with height 120, the bar tweens to y -120. SlideIn makes it
            // visible first, but SlideOut does not hide it.
            this.rectTransform.DOAnchorPosY(this.yPos - this.height, 1f);
        }

        public void SlideIn()
        {
            this.SetVisible(true);
            this.rectTransform.DOAnchorPosY(this.yPos, 1f);
        }
    }
}
