using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Quest.ListController;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
namespace ElroRia.RiftWorlds.MetaLoop.Quest
{
    public class GuideQuestControl : BaseUI
    {
        private GuideQuestItemView itemView;
        
        #region Overrides of BaseUI

        protected override void Awake()
        {
            base.Awake();
            
            itemView = GetUIComponent<GuideQuestItemView>("Mask/DetailsArea");
        }
        
        #endregion

        #region Overrides of BaseUI

        protected override void Start()
        {
            base.Start();
            
            UpdateData();
        }

        #endregion
        
        #region methods
        
        public void SlideInQuests()
        {
            itemView.SlideIn();
        }
        
        public virtual void Register()
        {
            SignalRegistry<RewardVO>.Get<CollectQuestRewardResponseSignal>().AddListener(OnQuestRewardReceived);
            SignalRegistry.Get<GuideQuestsUpdatedSignal>().AddListener(OnGuideQuestsUpdated);
        }

        public virtual void UnRegister()
        { 
            SignalRegistry<RewardVO>.Get<CollectQuestRewardResponseSignal>().RemoveListener(OnQuestRewardReceived);
            SignalRegistry.Get<GuideQuestsUpdatedSignal>().RemoveListener(OnGuideQuestsUpdated);
        }

        public void UpdateData()
        {
            var model = ModelRegistry.Get<QuestModel>();
            
            var guideQuests = model.GetQuestsOfTypeWithStates(QuestTypes.QUEST_TYPE_GUIDE, QuestStates.QUEST_STATE_COMPLETE);
            if (guideQuests.Count == 0)
            {
                guideQuests = model.GetQuestsOfTypeWithStates(QuestTypes.QUEST_TYPE_GUIDE, QuestStates.QUEST_STATE_IN_PROGRESS);
            }
            
            if (guideQuests.Count > 0)
            {
                var guideQuest = guideQuests[0];
                SetVisible(true);
                
                itemView.UpdateView(new KeyValuePair<int, QuestVO>(guideQuest.Id, guideQuest));
                itemView.SlideIn();
            }
            else
            {
                SetVisible(false);
            }
        }

        #endregion

        #region private and protected methods

        private void OnQuestRewardReceived(RewardVO reward)
        {
            var rewardContext = new RewardContext(RewardPopupTypes.Success, reward, true, null);
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.Reward, rewardContext);

            RequestData();
        }

        private void RequestData()
        {
            var questTypes = new List<QuestTypes>();
            questTypes.Add(QuestTypes.QUEST_TYPE_GUIDE);
            SignalRegistry<IList<QuestTypes>>.Get<GetQuestLogRequestSignal>().Dispatch(questTypes);
        }
        
        private void OnGuideQuestsUpdated()
        {
            UpdateData();
        }
        
        #endregion
        
        #if UNITY_EDITOR
        
        [ContextMenu("Test PopUp")]
        private void TestToastPopups()
        {
            var model = ModelRegistry.Get<QuestModel>();
            var guideQuests = model.GetQuestsOfType(QuestTypes.QUEST_TYPE_GUIDE);

            if (guideQuests != null)
            {
                List<KeyValuePair<int, QuestVO>> list = new List<KeyValuePair<int, QuestVO>>(guideQuests);

                var copy = new List<QuestVO>();

                foreach (KeyValuePair<int, QuestVO> entry in list)
                {
                    copy.Add(entry.Value);
                    break;
                }
                SignalRegistry<IList<QuestVO>>.Get<QuestsUpdatedSignal>().Dispatch(copy);
            }
        }
        
        #endif
    }
}
