/*
 * Drives a three-step rating prompt. The player is first asked whether they enjoy the game, then
 * shown either a store-rating step or a feedback form. Refresh swaps the active container and
 * records the step in currentState, which each tracking call reports by name. Button listeners are
 * paired in RegisterView and UnRegisterView, and every exit goes through Close. Rating in the
 * store waits for a server response signal before the store page opens.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common {
	
	using Assets.Scripts.MetaLoop.Rating;
	using Communication.Manage;
	using RiftWorldsClient.Helpers;
	using RiftWorldsClient.Platform.External;
	using RiftWorldsClient.Rating.Signals.Server;
	using RiftWorldsClient.Tracking;
	using RiftWorldsClient.UICommunication.Enums;
	using RiftWorldsClient.UICommunication.Popup;
	using RiftWorldsClient.WindowManager.Signals;
	using UI;
	using UnityEngine;
	using WM;
	using Assets.Scripts.UI;
	
	public class RatingPopup : BasePopup {

		#region Fields

		private BaseButton rateGameButton;
		private BaseButton dislikeGameButton;
		private BaseButton rateLaterButton;
		private BaseButton closeFeedbackButton;
		private BaseButton closeRatingButton;
		private BaseButton goToStoreButton;
		private BaseButton sendFeedBackButton;
        private BaseLabel title;
		private BaseLabel description;
        private ValidatedInputFieldWithSigns feedbackInputField;
		private GameObject rateGameContainer;
		private GameObject askForRatingContainer;
        private GameObject sendFeedbackContainer;
        private RatingContext context;
        /// <summary>
        /// Last step passed to Refresh. Its enum name is the first argument of every dialog
        /// tracking event, so closing from the store step reports "RateTheGame".
        /// </summary>
        private RatingState currentState;

		#endregion

		#region BasePopup implementation

		/// <summary>
		/// Caches the controls by their hierarchy path under UICanvas/Container. RegisterView,
		/// Refresh and the input handlers all work through these fields.
		/// </summary>
		protected override void SetupDialog(){
			base.SetupDialog();
			rateGameButton = GetUIComponent<BaseButton> ("UICanvas/Container/AskForRatingContainer/RateGameButton");
			dislikeGameButton = GetUIComponent<BaseButton> ("UICanvas/Container/AskForRatingContainer/DislikeGameButton");
            closeFeedbackButton = GetUIComponent<BaseButton>("UICanvas/Container/SendFeedBackContainer/CloseFeedbackButton");
		    sendFeedBackButton = GetUIComponent<BaseButton>("UICanvas/Container/SendFeedBackContainer/SendFeadBackButton");
            feedbackInputField = GetUIComponent<ValidatedInputFieldWithSigns>("UICanvas/Container/SendFeedBackContainer/FeadBackInputField");
		    closeRatingButton = GetUIComponent<BaseButton>("UICanvas/Container/RateGameContainer/CloseRatingButton");
			rateLaterButton = GetUIComponent<BaseButton> ("UICanvas/Container/RateGameContainer/rateLaterButton");
		    goToStoreButton = GetUIComponent<BaseButton>("UICanvas/Container/RateGameContainer/GoToStoreButton");
		    title = GetUIComponent<BaseLabel> ("UICanvas/Container/Title");
			description = GetUIComponent<BaseLabel> ("UICanvas/Container/Description");
		    rateGameContainer = GetGameObject("UICanvas/Container/RateGameContainer");
            askForRatingContainer = GetGameObject("UICanvas/Container/AskForRatingContainer");
            sendFeedbackContainer = GetGameObject("UICanvas/Container/SendFeedBackContainer");
		}
		
		protected override void InitializeView(){
			base.InitializeView ();
			// The popup always opens at the "enjoying the game" step. Refresh does not read
			// context, so fetching it afterwards works, but the button handlers do read
			// context.Source.
			Refresh(RatingState.EnjoyingTheGame);
		    context = GetContext<RatingContext>();
		}

		protected override void RegisterView(){
			base.RegisterView ();
		    rateGameButton.AddPressedListener(OnRateButton);
			dislikeGameButton.AddPressedListener(OnDislikeButton);
			rateLaterButton.AddPressedListener (OnRateLaterButton);
			closeFeedbackButton.AddPressedListener(OnCloseFeedbackButton);
		    closeRatingButton.AddPressedListener(OnCloseRatingButton);
		    goToStoreButton.AddPressedListener(OnGoToStoreButton);
		    sendFeedBackButton.AddPressedListener(OnSendFeedBackButton);
            feedbackInputField.OnValueChanged(OnInputFieldChanged);
		}
		
		protected override void UnRegisterView(){
			base.UnRegisterView ();
			rateGameButton.RemovePressedListener(OnRateButton);
			dislikeGameButton.RemovePressedListener(OnDislikeButton);
			rateLaterButton.RemovePressedListener (OnRateLaterButton);
            closeFeedbackButton.RemovePressedListener(OnCloseFeedbackButton);
            closeRatingButton.RemovePressedListener(OnCloseRatingButton);
            goToStoreButton.RemovePressedListener(OnGoToStoreButton);
            sendFeedBackButton.RemovePressedListener(OnSendFeedBackButton);
            feedbackInputField.RemoveOnValueChangedListener(OnInputFieldChanged);
		}

        #endregion

        #region Input handling        

		/// <summary>
		/// Both close buttons report the answer "no", so in tracking the two exits differ only by
		/// the step name.
		/// </summary>
		private void OnCloseRatingButton() {
		    TrackingEventHelper.TrackDialogEvent(currentState.ToString(), "app_feedback", context.Source, "no");
            Close();
        }

        private void OnCloseFeedbackButton() {
            TrackingEventHelper.TrackDialogEvent(currentState.ToString(), "app_feedback", context.Source, "no");
            Close();
        }

		private void OnRateLaterButton(){
			TrackingEventHelper.TrackDialogEvent(currentState.ToString(), "app_feedback", context.Source, "rate_later");
			Close();
		}
        /// <summary>
        /// Reports the typed text and marks the game as rated through the request signal. It then
        /// closes before opening a confirmation message box with the localized
        /// "rating_feedback_sent" text. Unlike the store path, no response signal is awaited here.
        /// </summary>
        private void OnSendFeedBackButton() {
            TrackingEventHelper.TrackDialogEvent(currentState.ToString(), "app_feedback", context.Source, "send_feedback");
            TrackingEventHelper.TrackFeedBackEvent(feedbackInputField.Text);
            SignalRegistry.Get<SetGameRatedRequestSignal>().Dispatch();
            Close ();
			MessageBoxContext messageBoxContext = new MessageBoxContext(MessageBoxTypes.Ok, MessageBoxAppearances.Standard, "rating_feedback_sent_title", global::Core.Localization.Localize.Text("rating_feedback_sent"), null);
			SignalRegistry<GeneralUtilities.Helpers.PopupNames, RiftWorldsClient.UICommunication.WindowManager.TransitionContext>.Get<OpenPopupSignal>().Dispatch(GeneralUtilities.Helpers.PopupNames.MESSAGE_BOX_POPUP, messageBoxContext);

        }

        /// <summary>
        /// Subscribes before dispatching the request, so a response raised during Dispatch is still
        /// caught. The store itself is opened only in OnRatingResponseFinished.
        /// </summary>
        private void OnGoToStoreButton() {
            SignalRegistry.Get<GameRatedResponseSignal>().AddListener(OnRatingResponseFinished);
            SignalRegistry.Get<SetGameRatedRequestSignal>().Dispatch();
        }

        private void OnRatingResponseFinished() {
            TrackingEventHelper.TrackDialogEvent(currentState.ToString(), "app_feedback", context.Source, "yes");
            // Unsubscribes at once, so each store-button press handles a single response; another
            // press adds the listener again.
            SignalRegistry.Get<GameRatedResponseSignal>().RemoveListener(OnRatingResponseFinished);
            IPlatformProvider platformProvider = ExternalDependenciesRegistry.Get<IPlatformProvider>();
            ExternalDependenciesRegistry.Get<IExternalNavigationProvider>().OpenUrl("market://details?id=" + platformProvider.GetBundleIdentifier());
            Close();
        }
        private void OnDislikeButton(){
            Refresh(RatingState.GiveFeedback);
            
        }

        private void OnRateButton(){
			Refresh(RatingState.RateTheGame);
			
		}

        /// <summary>
        /// IsNullOrEmpty does not trim, so text of only spaces still enables sending. Refresh
        /// disables the button each time the feedback step is entered.
        /// </summary>
        private void OnInputFieldChanged(string text) {
            if(!string.IsNullOrEmpty(text)) {
                sendFeedBackButton.SetEnabled(true);
            }
            else {
                sendFeedBackButton.SetEnabled(false);
            }
        }

        /// <summary>
        /// Hides all three containers and restores the visible description and intro title first,
        /// so each step starts from the same base and only the chosen container ends up active. A
        /// state not listed in the switch leaves every container hidden.
        /// </summary>
        private void Refresh(RatingState state)
        {
            currentState = state;
            rateGameContainer.SetActive(false);
            askForRatingContainer.SetActive(false);
            sendFeedbackContainer.SetActive(false);
            description.SetVisible(true);
            title.SetLabel("rating_intro_title");
            switch (state)
            {
                case RatingState.EnjoyingTheGame:
                    askForRatingContainer.SetActive(true);
                    description.SetLabel("rating_intro_desc");
                   
                    break;
                case RatingState.RateTheGame:
                    rateGameContainer.SetActive(true);
                    description.SetLabel(Descripton);
                  
                    break;

                case RatingState.GiveFeedback:
                    description.SetVisible(false);
                    title.SetLabel("rating_feedback_title");
                    sendFeedbackContainer.SetActive(true);
                    // The feedback prompt goes into the input placeholder because the description
                    // label is hidden in this step.
                    feedbackInputField.PlaceHolder.text = global::Core.Localization.Localize.Text("rating_feedback_desc");
                    sendFeedBackButton.SetEnabled(false);
                    break;
            }
        }

		/// <summary>
		/// Every way out, including after rating or sending feedback, dispatches
		/// UpdateLastRatingPostponeSignal after the base close.
		/// </summary>
		public override void Close(){
			base.Close ();
			SignalRegistry.Get<RiftWorldsClient.Rating.Signals.UpdateLastRatingPostponeSignal>().Dispatch ();
		}		
		
		/// <summary>
		/// Localization key for the store step's description, used by Refresh for
		/// RatingState.RateTheGame.
		/// </summary>
		private string Descripton {
			get {
				return "rating_store_android";
			}
			
		}

		#endregion
		
	}
	
}
