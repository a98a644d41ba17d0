/*
 * Shows how many quests in a list are finished as a count like 3/5, where finished means the state
 * Completed or a later one in enum order.
 */
using ElroRia.RiftWorlds.UI;
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;

namespace ElroRia.RiftWorlds.MetaLoop.Quest
{
    public class QuestLogCompletedInfoBar : BaseUI
    {
        private BaseLabel label;


        protected override void Awake()
        {
            base.Awake();
            this.label = this.GetUIComponent<BaseLabel>("CompletedLabel");
        }

        public virtual void SetLabelVisible(bool visible)
        {
            this.label.SetVisible(visible);
        }

        public virtual void UpdateView(int completed, int ofAmount)
        {
            // Showing the label here undoes the SetLabelVisible(false) call from the list
            // controller's Start.
            this.label.SetVisible(true);
            this.label.SetLabel(completed.ToString() + "/" + ofAmount.ToString());
        }

        public virtual void UpdateData(List<KeyValuePair<int, QuestVO>> quests)
        {
            int amount = quests.Count;
            int completed = 0;

            for (int i = 0; i < amount; i++)
            {
                // Example: out of five quests, two Completed and three in progress, the label
                // reads 2/5; an empty list reads 0/0.
                if (quests[i].Value.State >= QuestStates.Completed)
                {
                    ++completed;
                }
            }

            this.UpdateView(completed, amount);
        }
    }
}
