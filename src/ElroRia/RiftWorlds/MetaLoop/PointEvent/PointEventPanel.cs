/*
 * Per-event panel shown in one tab of the point event dialog. It shows the leaderboard, progress
 * bar, stats, player stats and remaining time. Awake builds the leaderboard list from a prefab,
 * finds the other parts and reads the current player's id. The owner calls RegisterView,
 * RegisterCore and then UpdateData. UpdateData loads the leaderboard first, because the progress
 * bar and stats read the player rank it stores. Timer and finish signals act only for this panel's
 * event, and OnRemovedFromViewport unregisters everything and returns the object to the pool.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
	public class PointEventPanel : BaseUI, IView, IComponent
	{
		/// <summary>
		/// The list prefab is the PvP leaderboard list; the point event controller is added onto a
		/// copy of it at runtime.
		/// </summary>
		private const string listPrefabPath = "Prefabs/MetaLoop/PvP/PvPLeaderboardList";

		private Transform leaderboardArea;

		private PointEventLeaderboardListController leaderboardListController;
		private PointEventProgressBar progressBar;
		private PointEventStatsArea statsArea;
		private PointEventPlayerStatsArea playerStatsArea;
		private PointEventRemainingTimeArea remainingTimeArea;
		private BaseButton rulesButton;

		private EventService eventService;

		private int eventId;
		/// <summary>
		/// Used to tell the player's own row from other rows when a rank is clicked.
		/// </summary>
		private long currentPlayerId;

		protected override void Awake()
		{
			base.Awake();

			leaderboardArea = this.GetUIComponent<Transform>("LeaderboardArea");
			// The list is placed under LeaderboardArea at x 296, y 0.
			leaderboardListController = InstantiateListComponent<PointEventLeaderboardListController>(leaderboardArea, new Vector2(296f, 0f));

			progressBar = this.GetUIComponent<PointEventProgressBar>("ProgressBar");
			statsArea = this.GetUIComponent<PointEventStatsArea>("StatsArea");
			playerStatsArea = this.GetUIComponent<PointEventPlayerStatsArea>("PlayerStatsArea");
			remainingTimeArea = this.GetUIComponent<PointEventRemainingTimeArea>("RemainingTimeArea");
			rulesButton = this.GetUIComponent<BaseButton>("PlayerStatsArea/RulesButton");

			// Read once in Awake and kept for click handling.
			currentPlayerId = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Id;
		}
		
		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void OnAddedToViewport()
		{
		}

		public void OnRemovedFromViewport()
		{
			// Both registrations are undone before Recycle, so the pooled object keeps no signal,
			// list or button listeners.
			UnRegisterView();
			UnRegisterCore();
			gameObject.Recycle();
		}

		public void RegisterCore()
		{
			SignalRegistry<GameEventTypes, int, float>.Get<EventTimerUpdatedSignal>().AddListener(OnEventTimerUpdated);
			SignalRegistry<GameEventTypes>.Get<EventsUpdatedSignal>().AddListener(OnEventsUpdated);
			SignalRegistry<GameEventTypes, int>.Get<EventFinishedSignal>().AddListener(OnEventFinished);

			leaderboardListController.RegisterCore();

			// eventService is set only here, so RegisterCore must run before OnEventTimerUpdated
			// can use it.
			eventService = ServiceRegistry.Get<EventService>();
		}

		public void RegisterView()
		{
			leaderboardListController.RegisterView();
			leaderboardListController.AddSelectListener(OnRankItemButtonClick);

			rulesButton.AddPressedListener(OnPressedRules);
		}

		public void UnRegisterCore()
		{
			SignalRegistry<GameEventTypes, int, float>.Get<EventTimerUpdatedSignal>().RemoveListener(OnEventTimerUpdated);
			SignalRegistry<GameEventTypes>.Get<EventsUpdatedSignal>().RemoveListener(OnEventsUpdated);
			SignalRegistry<GameEventTypes, int>.Get<EventFinishedSignal>().RemoveListener(OnEventFinished);

			leaderboardListController.UnRegisterCore();
		}

		public void UnRegisterView()
		{
			leaderboardListController.UnRegisterView();
			leaderboardListController.RemoveSelectListener(OnRankItemButtonClick);

			rulesButton.RemovePressedListener(OnPressedRules);
		}

		public void UpdateData(int eventId)
		{
			this.eventId = eventId;

			leaderboardListController.UpdateData(eventId);
			ILeaderboardItem playerRank = leaderboardListController.CurrentPlayerRank;
			// playerRank comes from the list's UpdateData just above; these calls depend on that
			// order.
			progressBar.UpdateData(eventId, playerRank.Amount);
			statsArea.UpdateView(eventId, playerRank);
			playerStatsArea.UpdateView(playerRank);
		}

		private void OnEventsUpdated(GameEventTypes eventType)
		{
			// Any events update, whatever its type, reloads this panel's own event.
			UpdateData(eventId);
		}

		private void OnEventFinished(GameEventTypes eventType, int eventId)
		{
			// Only the finished event that matches this panel's id is handled; the remaining time
			// is then set to zero with the finished flag.
			if (this.eventId == eventId)
			{
				UpdateData(eventId);
				remainingTimeArea.UpdateView(0f, true);
			}
		}

		private void OnRankItemButtonClick(ILeaderboardItem rank)
		{
			// A null rank or the player's own row shows the player's stats; any other row shows
			// that rank's stats, with false passed as the extra argument.
			if (rank == null || rank.PlayerId == currentPlayerId)
			{
				statsArea.UpdateView(eventId, leaderboardListController.CurrentPlayerRank);
			}
			else
			{
				statsArea.UpdateView(eventId, rank, false);
			}
		}

		private void OnPressedRules()
		{
			PointEventRulesContext context = new PointEventRulesContext(eventId);
			SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.PointEventRulesDialog, context);
		}

		private void OnEventTimerUpdated(GameEventTypes eventType, int eventId, float remainingSeconds)
		{
			if (this.eventId == eventId)
			{
				// The finished state is read from the event service on each tick, not from the
				// signal.
				bool isEventFinished = eventService.GetEventStatus(GameEventTypes.POINT_EVENT, eventId) == EventStatuses.FINISHED;
				remainingTimeArea.UpdateView(remainingSeconds, isEventFinished);
			}
		}

		/// <summary>
		/// Loads the list prefab, instantiates a copy and adds a T component to it, then parents
		/// and positions that component. It returns the component as the base controller type.
		/// </summary>
		private PointEventLeaderboardListController InstantiateListComponent<T>(Transform parent, Vector2 position) where T : PointEventLeaderboardListController
		{
			GameObject template = ResourceManager.Get<GameObject>(listPrefabPath);
			GameObject instance = GameObject.Instantiate(template);
			PointEventLeaderboardListController newComponent = (PointEventLeaderboardListController) instance.AddComponent<T>();
			newComponent.SetParent(parent);
			newComponent.SetPosition(position);

			return newComponent;
		}

		/// <summary>
		/// Explicit IComponent members that forward to the Unity transform and gameObject.
		/// </summary>
		Transform IComponent.transform
		{
			get
			{
				return base.transform;
			}
		}

		GameObject IComponent.gameObject
		{
			get
			{
				return base.gameObject;
			}
		}
	}
}
