/*
 * Shows the quests of one quest type in a scroll list, loads them from the server on demand and
 * reports selection changes to listeners. RequestData sends a quest log request for this
 * controller's questType, but only once until ClearCache resets the flag. The reply arrives as
 * QuestLogUpdatedSignal, and OnQuestLogUpdated then reads QuestModel to fill the list, the
 * empty-state label and the completed counter. RegisterCore has to run before data arrives,
 * because the signal listeners are attached only there. A reward response opens the reward popup
 * and forces a fresh request, and the popup's callback may then open the rating popup.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Enums;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.RiftWorldsClient.Rating.Service;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rating;



namespace ElroRia.RiftWorlds.MetaLoop.Quest.ListController
{
    public class QuestListController : Common.ScrollListController<KeyValuePair<int, QuestVO>>
    {
        /// <summary>
        /// Raised with the clicked quest, or with key -1 and a null value when the selected quest
        /// is clicked again and so deselected.
        /// </summary>
        private event GenericAction<KeyValuePair<int, QuestVO>> selectEvent;

        /// <summary>
        /// Subclasses set this in Awake; it filters both the server request and the model lookup.
        /// </summary>
        protected QuestTypes questType;

        private QuestLogCompletedInfoBar completedInfoBar;
        private BaseLabel noDataAvailableLabel;

        /// <summary>
        /// Key of the currently selected quest; -1 means nothing is selected.
        /// </summary>
        private int selectedQuest;

        /// <summary>
        /// Keeps the same signal listeners from being added twice, so the dialog can call
        /// RegisterCore and UnRegisterCore repeatedly on tab switches.
        /// </summary>
        private bool hasRegisteredCore;
        /// <summary>
        /// True once a request has been sent. Further RequestData calls do nothing until ClearCache
        /// or a reward response resets it.
        /// </summary>
        private bool useCachedData;

        protected override void Awake()
        {
            base.Awake();

            this.completedInfoBar = this.GetUIComponent<QuestLogCompletedInfoBar>("CompletedInfoBar");
            this.noDataAvailableLabel = this.GetUIComponent<BaseLabel>("NoDataAvailableLabel");

            // Routes every cell button click from the base scroll list to the select and deselect
            // logic below.
            this.ButtonClickCallBack = this.OnQuestItemButtonClick;
        }

        protected override void Start()
        {
            base.Start();

            // Both stay hidden until the first quest log update decides whether there is any data
            // to show.
            this.completedInfoBar.SetLabelVisible(false);
            this.noDataAvailableLabel.SetVisible(false);
        }

        public void RegisterCore()
        {
            if (this.hasRegisteredCore == false)
            {
                SignalRegistry.Get<QuestLogUpdatedSignal>().AddListener(this.OnQuestLogUpdated);
                SignalRegistry<RewardVO>.Get<CollectQuestRewardResponseSignal>().AddListener(this.OnQuestRewardReceived);

                this.hasRegisteredCore = true;
            }
        }

        public void UnRegisterCore()
        {
            if (this.hasRegisteredCore)
            {
                SignalRegistry.Get<QuestLogUpdatedSignal>().RemoveListener(this.OnQuestLogUpdated);
                SignalRegistry<RewardVO>.Get<CollectQuestRewardResponseSignal>().RemoveListener(this.OnQuestRewardReceived);

                this.hasRegisteredCore = false;
            }
        }

        public virtual void AddSelectedItemListener(GenericAction<KeyValuePair<int, QuestVO>> handler)
        {
            this.selectEvent += handler;
        }

        public virtual void RemoveSelectedItemListener(GenericAction<KeyValuePair<int, QuestVO>> handler)
        {
            this.selectEvent -= handler;
        }

        public void RequestData()
        {
            // request data only once on core opening, can be changed when we need to receive updates while ui is open
            if (this.useCachedData == false)
            {
                // The request signal takes a list of types, but only this controller's own type is
                // sent.
                List<QuestTypes> typesList = new List<QuestTypes>();
                typesList.Add(this.questType);
                SignalRegistry<IList<QuestTypes>>.Get<GetQuestLogRequestSignal>().Dispatch(typesList);
                this.useCachedData = true;
            }
        }

        public void ClearCache()
        {
            this.useCachedData = false;
        }

        private void OnQuestLogUpdated()
        {
            QuestModel model = ModelRegistry.Get<QuestModel>();
            // If GetQuestsOfType returns null, the list and both labels keep their previous state.
            IEnumerable<KeyValuePair<int, QuestVO>> quests = model.GetQuestsOfType(this.questType);
            if (quests != null)
            {
                // Copied into a List so the same items can be counted, handed to the scroll list
                // and scanned by the info bar.
                List<KeyValuePair<int, QuestVO>> quests_list = new List<KeyValuePair<int, QuestVO>>(quests);

                // The empty-state label shows only when the type has zero quests; in that case the
                // info bar still shows 0/0.
                this.noDataAvailableLabel.SetVisible(quests_list.Count == 0);
                this.UpdateData(quests_list);

                this.completedInfoBar.UpdateData(quests_list);
            }
        }


        private void OnQuestItemButtonClick(KeyValuePair<int, QuestVO> quest)
        {
            // Example: with quest 7 selected, clicking quest 7 clears the selection and fires (-1,
            // null), while clicking quest 9 selects 9 and fires it.
            if (this.selectedQuest == quest.Key)
            {
                // is clicked on selected. deselect.
                this.UnSelect();
                this.selectedQuest = -1;
                GenericEventHandlerHelper.Fire(this.selectEvent, new KeyValuePair<int, QuestVO>(-1, null));
                return;
            }

            this.selectedQuest = quest.Key;
            this.SelectItem(quest);
            GenericEventHandlerHelper.Fire(this.selectEvent, quest);
        }

        public override void UnSelect()
        {
            base.UnSelect();

            // Keeps the stored key in step when the selection is cleared from outside, as the
            // dialog does on a tab switch.
            this.selectedQuest = -1;
        }
        private void OnQuestRewardReceived(RewardVO reward)
        {
            // OnCloseRewardAction is handed to the reward popup as its context callback.
            var rewardContext = new RewardContext(RewardPopupTypes.Simple, reward, true, OnCloseRewardAction);
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().
                Dispatch(PopupNames.RewardPopup, rewardContext);

            // refresh
            this.useCachedData = false;
            // Resetting the flag first lets this request go out even though one was already sent,
            // so the quest's updated state is fetched.
            this.RequestData();
        }

        private void OnCloseRewardAction()
        {
            // The rating popup opens only when the rating conditions service allows it.
            if (ServiceRegistry.Get<RatingConditionsService>().CanShowRating())
            {
                var context = new RatingContext("DailyQuest");
                SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().
                    Dispatch(PopupNames.Rating, context);
            }
        }

    }
}
