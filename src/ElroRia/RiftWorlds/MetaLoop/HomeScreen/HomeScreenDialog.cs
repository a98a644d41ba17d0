/*
 * Builds the game's home screen: it finds its buttons, labels and child controls by path under the
 * dialog, keeps their badges and visibility in step with game services and signals, and turns each
 * button press into a request to open a dialog or popup. SetupDialog has to run before the
 * register and initialize methods, because those methods only read the fields that it fills.
 * RegisterCore subscribes to reward inbox, store, notification tag and point event signals, and
 * UnRegisterCore drops the same four; RegisterView and UnRegisterView pair up the press handlers.
 * InitializeViewFromCore fills the view once from current player, quest, gate and tag state,
 * schedules the prime popup check and asks for hero point events, whose reply arrives through
 * OnEventsUpdated.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.HomeScreen;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.NewsPopup.impl;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.MetaLoop.GlobalPrime;
using ElroRia.RiftWorlds.MetaLoop.Quest;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.UI.Layout.impl;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using Core.Payment;
using Elroria.Core.Tracking;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HomeScreen
{
    /// <summary>
    /// No constructor sets the child control fields, so each one stays null until SetupDialog looks
    /// it up.
    /// </summary>
    public class HomeScreenDialog : BaseDialog
    {
        private GuideQuestControl guideQuests;
        private BaseButton pvpButton;
        private BaseButtonWithNotificationTag questButton;

        private EffectButton heroesButton;
        private EffectButton gachaButton;
        private BaseButton adventureButton;

        private BaseButtonWithNotificationTag shopButton;
        private BaseButtonWithNotificationTag rewardInboxButton;

        /// <summary>
        /// Unlike the other controls it sits outside UICanvas; it joins core registration and is
        /// refreshed through UpdateHeroesModels.
        /// </summary>
        private HomeScreenHeroes heroController;
        /// <summary>
        /// Both prime buttons take part in core registration, and their popups can also be opened
        /// without a press by CheckForGlobalPrimeActivation.
        /// </summary>
        private PrimeDayOfferButton primeDayButton;
        private PrimeTimeOfferButton primeTimeButton;
        private NewsButton newsButton;
        /// <summary>
        /// Hidden while point events are requested and shown only when OnEventsUpdated reports at
        /// least one event.
        /// </summary>
        private BaseButton pointEventButton;

        private BaseLabel playerLevel;
        private PlayerXpProgressBar playerProgressBar;

        /// <summary>
        /// Parent group of the prime, news and point event buttons, shown again on every Open.
        /// </summary>
        private ViewGroup sideButtonBar;

        protected override void ConfigureSharedComponents()
        {
            base.ConfigureSharedComponents();
            // Adding comes first so that the lookup on the next line has a currency bar to
            // configure.
            this.AddSharedComponent(DialogComponentTypes.CurrencyBar, true);
            this.GetSharedComponent<CurrencyBarController>(DialogComponentTypes.CurrencyBar).Configure(CurrencyBars.PvPLong, true);
        }

        protected override void SetupDialog()
        {
            // Paths are relative to this dialog; the prime, news and point event buttons live
            // inside SideButtonBar, and that group itself is fetched last.
            base.SetupDialog();

            pvpButton = this.GetUIComponent<BaseButton>("UICanvas/PvPButton");
            questButton = this.GetUIComponent<BaseButtonWithNotificationTag>("UICanvas/QuestButton");

            heroesButton = this.GetUIComponent<EffectButton>("UICanvas/HeroesButton");
            gachaButton = this.GetUIComponent<EffectButton>("UICanvas/GachaButton");
            adventureButton = this.GetUIComponent<BaseButton>("UICanvas/AdventureButton");

            primeDayButton = this.GetUIComponent<PrimeDayOfferButton>("UICanvas/SideButtonBar/PrimeDayButton");

            primeTimeButton = this.GetUIComponent<PrimeTimeOfferButton>("UICanvas/SideButtonBar/PrimeTimeButton");

            playerLevel = this.GetUIComponent<BaseLabel>("UICanvas/HeroInfoBox/HeroLevelText");
            playerProgressBar = this.GetUIComponent<PlayerXpProgressBar>("UICanvas/HeroInfoBox/ProgressBar");

            shopButton = this.GetUIComponent<BaseButtonWithNotificationTag>("UICanvas/ShopButton");
            rewardInboxButton = this.GetUIComponent<BaseButtonWithNotificationTag>("UICanvas/RewardInboxButton");

            guideQuests = this.GetUIComponent<GuideQuestControl>("UICanvas/GuideQuestControl");

            heroController = this.GetUIComponent<HomeScreenHeroes>("HeroController");

            pointEventButton = this.GetUIComponent<BaseButton>("UICanvas/SideButtonBar/PointEventButton");
            newsButton = this.GetUIComponent<NewsButton>("UICanvas/SideButtonBar/NewsButton");

            sideButtonBar = this.GetUIComponent<ViewGroup>("UICanvas/SideButtonBar");
        }

        public override void Open()
        {
            // The side bar is shown after the base open, so every reopening makes it visible again
            // whatever state it was left in.
            base.Open();
            sideButtonBar.Show();
        }

        protected override void RegisterCore()
        {
            // Child controls register their own listeners before the dialog adds its signal
            // handlers; UnRegisterCore releases the same five controls and four handlers.
            primeDayButton.Register();
            primeTimeButton.Register();
            guideQuests.Register();
            heroController.Register();

            newsButton.Register();

            // global events
            SignalRegistry.Get<RewardInboxUpdatedSignal>().AddListener(UpdateRewardInboxNotificationTag);

            // IAP events
            SignalRegistry.Get<PresentNewInGameItemsAvailableToastSignal>().AddListener(UpdateShopNotificationTag);

            // notification tag events
            SignalRegistry<Tags, int>.Get<RiftWorldsClient.NotificationTags.Signals.TagValueUpdatedSignal>().AddListener(OnNotificationTagValueUpdated);

            // point event
            SignalRegistry<GameEventTypes>.Get<RiftWorldsClient.PointEvent.Signals.EventsUpdatedSignal>().AddListener(OnEventsUpdated);
        }

        protected override void UnRegisterCore()
        {
            primeDayButton.UnRegister();
            primeTimeButton.UnRegister();
            guideQuests.UnRegister();
            newsButton.UnRegister();
            heroController.UnRegister();
            SignalRegistry.Get<RewardInboxUpdatedSignal>().RemoveListener(UpdateRewardInboxNotificationTag);
            SignalRegistry.Get<PresentNewInGameItemsAvailableToastSignal>().RemoveListener(UpdateShopNotificationTag);
            SignalRegistry<Tags, int>.Get<RiftWorldsClient.NotificationTags.Signals.TagValueUpdatedSignal>().RemoveListener(OnNotificationTagValueUpdated);
            SignalRegistry<GameEventTypes>.Get<RiftWorldsClient.PointEvent.Signals.EventsUpdatedSignal>().RemoveListener(OnEventsUpdated);
        }

        protected override void RegisterView()
        {
            pvpButton.AddPressedListener(OnPvPClick);
            questButton.AddPressedListener(OnQuestClick);

            heroesButton.AddPressedListener(OnHeroesClick);
            gachaButton.AddPressedListener(OnGachaClick);
            adventureButton.AddPressedListener(OnAdventureClick);
            primeDayButton.AddPressedListener(OnPrimeDayClick);
            primeTimeButton.AddPressedListener(OnPrimeTimeClick);

            shopButton.AddPressedListener(OnShopClick);
            rewardInboxButton.AddPressedListener(OnRewardInboxClick);
            pointEventButton.AddPressedListener(OnPointEventClick);
        }

        protected override void UnRegisterView()
        {
            pvpButton.RemovePressedListener(OnPvPClick);
            questButton.RemovePressedListener(OnQuestClick);

            // From here the buttons are cleared with the remove-all call rather than by naming the
            // handlers from RegisterView, unlike the PvP and quest buttons above.
            heroesButton.RemoveAllPressedListeners();
            gachaButton.RemoveAllPressedListeners();
            adventureButton.RemoveAllPressedListeners();
            primeDayButton.RemoveAllPressedListeners();
            primeTimeButton.RemoveAllPressedListeners();

            shopButton.RemoveAllPressedListeners();
            rewardInboxButton.RemoveAllPressedListeners();
            pointEventButton.RemoveAllPressedListeners();
        }

        protected override void InitializeViewFromCore()
        {
            // Level label and XP bar come from the same player snapshot, and nothing in this
            // dialog refreshes them afterwards.
            PlayerVO playerVo = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer();
            playerLevel.SetLabel(playerVo.Level.ToString());
            playerProgressBar.UpdatePlayer(playerVo);

            heroController.UpdateHeroesModels();

            QuestModel questModel = ModelRegistry.Get<QuestModel>();
            // The quest badge is set only here; no signal handler in this class updates it later.
            questButton.SetNotificationNumber(questModel.GetNumberOfCompletedQuestsExcludingGuide());

            // periodic timer for prime event
            TimedActionService timedActionService = ServiceRegistry.Get<TimedActionService>();
            // The delegate captures this dialog, so whenever the action fires it runs
            // CheckForGlobalPrimeActivation on this instance; the interval is the frame delta time
            // read at this moment.
            timedActionService.Add(new GameTimedAction(delegate ()
            {
                this.CheckForGlobalPrimeActivation();
            }, UnityEngine.Time.deltaTime, false));

            // Gate state is read once for the enabled look; OnPvPClick checks the gate again on
            // each press.
            bool pvpUnlocked = ServiceRegistry.Get<ContentGateService>().IsContentUnlocked(ContentGateTypes.PVP);
            pvpButton.SetEnabled(pvpUnlocked);

            // register manual tooltip binding
            if (!pvpUnlocked)
            {
                // Only a locked PvP button gets its tooltip element registered by hand; when
                // unlocked this call is skipped.
                pvpButton.GetComponent<Assets.Scripts.MetaLoop.Common.Tooltips.AutoElements.AutoTextTooltipElement>().ManualRegister();
            }

            // Interaction is switched on before the guide quest, tag and point event refresh
            // below, so buttons can be pressed while the point event button is still hidden.
            SetUserInteractionEnabled(true);

            guideQuests.UpdateData();

            UpdateNotificationTags();

            RequestPointEventData();
        }

        private void UpdateNotificationTags()
        {
            // Reward inbox and shop get their initial refresh through the same methods their
            // signals call. Heroes and gacha repeat the logic of OnNotificationTagValueUpdated: a
            // tag value of 3 activates the badge showing 3, and 0 deactivates it with 0.
            UpdateRewardInboxNotificationTag();
            UpdateShopNotificationTag();
            int rewardHeroValue = ServiceRegistry.Get<NotificationTagService>().GetValueForTag(Tags.REWARD_HEROES);
            this.heroesButton.SetNotificationTagActive(rewardHeroValue > 0);
            this.heroesButton.SetNotificationNumber(rewardHeroValue);

            int gachaRewardTagCount = (int) ServiceRegistry.Get<NotificationTagService>().GetValueForTag(Tags.REWARD_GACHA);
            this.gachaButton.SetNotificationTagActive(gachaRewardTagCount > 0);
            this.gachaButton.SetNotificationNumber(gachaRewardTagCount);
        }

        private void OnNotificationTagValueUpdated(Tags tag, int value)
        {
            // Only REWARD_HEROES and REWARD_GACHA map to a button; for any other tag this stays
            // null and the update is ignored.
            EffectButton effectButton = null;

            switch (tag)
            {
                case Tags.REWARD_HEROES:
                    effectButton = heroesButton;
                    break;
                case Tags.REWARD_GACHA:
                    effectButton = gachaButton;
                    break;
            }

            if (effectButton != null)
            {
                effectButton.SetNotificationTagActive(value > 0);
                effectButton.SetNotificationNumber(value);
            }
        }

        private void UpdateRewardInboxNotificationTag()
        {
            // Only the number is set here. Unlike the heroes and gacha badges, the active flag is
            // not touched, so a count of 0 is simply passed through as 0.
            rewardInboxButton.SetNotificationNumber(ServiceRegistry.Get<RewardInboxService>().GetTotalCollectableRewardCount());
        }

        private void UpdateShopNotificationTag()
        {
            // The shop badge is an on/off flag with no number, driven by the store's new items
            // state on init and on each toast signal.
            shopButton.SetNotificationTagActive(ServiceRegistry.Get<InGameStoreService>().NewItemsAvailable);
        }

        private void RequestPointEventData()
        {
            // Hidden first so that a button left from an earlier open stays hidden until
            // OnEventsUpdated reports events for the requested EVENT_HERO type.
            pointEventButton.SetVisible(false);
            SignalRegistry<GameEventTypes>.Get<RiftWorldsClient.PointEvent.Signals.Flow.GetEventsSignal>().Dispatch(GameEventTypes.EVENT_HERO);
        }

        private void CheckForGlobalPrimeActivation()
        {
            PrimeDayService primeDayService = ServiceRegistry.Get<PrimeDayService>();
            PrimeDayModel primeDayModel = ModelRegistry.Get<PrimeDayModel>();
            // A prime popup opens automatically only when its service reports valid and its model
            // status is PRIME_POPUP_NOT_DISPLAYED. The day and time checks are independent, so if
            // both hold in one call, PRIME_DAY and then PRIME_TIME are both requested.
            if (primeDayService.IsValid() && primeDayModel.PopupDisplayStatus == PrimePopupDisplayStates.PRIME_POPUP_NOT_DISPLAYED)
            {
                OnPrimeDayClick();
            }
            PrimeTimeService primeTimeService = ServiceRegistry.Get<PrimeTimeService>();
            PrimeTimeModel primeTimeModel = ModelRegistry.Get<PrimeTimeModel>();
            if (primeTimeService.IsValid() && primeTimeModel.PopupDisplayStatus == PrimePopupDisplayStates.PRIME_POPUP_NOT_DISPLAYED)
            {
                OnPrimeTimeClick();
            }
        }

        private void OnEventsUpdated(GameEventTypes eventType)
        {
            var eventService = ServiceRegistry.Get<EventService>();
            // Visibility follows whatever event type the signal carries, not only EVENT_HERO: a
            // count of 2 shows the button and 0 hides it.
            pointEventButton.SetVisible(eventService.GetEventsCount(eventType) > 0);
        }

        /* BUTTONS */

        #region ButtonAction

        private void OnPvPClick()
        {
            ContentGateService contentGateService = ServiceRegistry.Get<ContentGateService>();
            bool pvpUnlocked = contentGateService.IsContentUnlocked(ContentGateTypes.PVP);

            // When PvP is locked the press returns without opening anything, and this method gives
            // no feedback.
            if (!pvpUnlocked)
            {
                return;
            }

            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.PVP_LOBBY);
        }

        private void OnQuestClick()
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.QUESTS);
        }

        private void OnShopClick()
        {
            // The shop dialog is requested before the click is tracked, and the store type for
            // tracking is looked up from the payment service's active store id.
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.GEMSHOP);

            string paymentStoreId = global::Core.Modularity.GetService<IPaymentService>().ActiveStoreId;
            StoreType storeType = ModelRegistry.Get<PaymentsModel>().GetStoreType(paymentStoreId);
            TrackingEventHelper.TrackGamePaymentShopClick(
                        global::Com.Elroria.Riftworlds.Protobuf.Data.Gamedata.PaymentMethodClickTypes.PMCT_SHOP_ICON,
                        storeType);

        }

        private void OnRewardInboxClick()
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.REWARD_INBOX);
        }

        private void OnHeroesClick()
        {
            // The hero roster opens with a campaign team setup context; the other dialog opens
            // pass no context, and the adventure one passes an explicit null.
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.HERO_ROSTER, new TeamSetupContext(TeamSetupTypes.TEAM_CAMPAIGN));
        }

        private void OnGachaClick()
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.GACHA);
        }

        private void OnAdventureClick()
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.ADVENTURE, null);
        }

        private void OnPrimeDayClick()
        {
            // Shared by the press handler and CheckForGlobalPrimeActivation, so automatic and
            // manual opening go through the same popup signal.
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.PRIME_DAY);
        }

        private void OnPrimeTimeClick()
        {
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.PRIME_TIME);
        }

        private void OnPointEventClick()
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.POINT_EVENT);
        }

        #endregion
    }
}
