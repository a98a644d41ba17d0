/*
 * Bar holding a single label. Awake caches the child named Label, and UpdateView writes the given
 * text into it, so UpdateView relies on Awake having already run.
 */
using ElroRia.RiftWorlds.MetaLoop.Quest.ListController;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Quest
{
    public class GuideQuestNotificationBar : BaseUI
    {
        private BaseLabel label;
        #region Overrides of BaseUI

        protected override void Awake()
        {
            base.Awake();
            
            label = GetUIComponent<BaseLabel>("Label");
        }

        #endregion
        
        #region Methods

        public virtual void UpdateView(string text)
        {
            label.SetLabel(text);
        }

        #endregion
        
    }
}
