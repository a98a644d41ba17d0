/*
 * Shows the guide quest control on the result screen. The control is registered while the object
 * is enabled and unregistered on disable. Configure ignores the context and only asks the control
 * to refresh its data.
 */
using ElroRia.RiftWorlds.MetaLoop.Quest;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class GuideQuestBattleResultComponent : BaseUI, IBattleResultComponent
    {
        private GuideQuestControl guideQuests;

        protected override void Awake()
        {
            base.Awake();
            // Unity runs Awake before the first OnEnable, so the control is found before Register
            // uses it.
            guideQuests = this.GetUIComponent<GuideQuestControl>("GuideQuestControl");
        }

        protected void OnEnable()
        {
            guideQuests.Register();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            guideQuests.UnRegister();
        }

        public void Configure(ResultScreenContext context)
        {
            guideQuests.UpdateData();
        }
    }
}
