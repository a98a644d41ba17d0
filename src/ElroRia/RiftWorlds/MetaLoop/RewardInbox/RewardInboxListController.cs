/*
 * Lists the inbox entries of one reward type in an enhanced scroller, with a title, an entry
 * counter, an empty-state label and a collect-all button. Subclasses choose the type and title
 * text id by overriding RewardType and titleTextId. This base falls back to Chest and an empty
 * title. Awake loads the cell prefab and wires the scroller. RegisterCore subscribes to the
 * inbox-updated signal, so each change reruns UpdateData, which pulls the entries for this type
 * from the model and refreshes every label. Collect-all dispatches the reward type rather than
 * single entry ids.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
	public class RewardInboxListController : ScrollListControllerWithTooltips<RewardInboxEntryVO>
	{
		private BaseLabel  titleLabel;
		private BaseLabel  counterLabel;
		private BaseButton collectAllButton;
		private BaseLabel  noDataAvailableLabel;
		private string     cellPrefabPath = "Prefabs/MetaLoop/RewardInbox/ScrollListRewardInboxCell";

		public virtual RewardTypes RewardType
		{
			get { return RewardTypes.Chest; }
		}

		protected virtual string           titleTextId => string.Empty;

		protected override void Awake()
		{
			CellView = ResourceManager.Get<GameObject>(cellPrefabPath).GetComponent<RewardInboxItemView>();

			myScroller                                =  GetUIComponent<EnhancedScroller>("ScrollRect");
			myScroller.Delegate                       =  this;
			myScroller.cellViewVisibilityChanged      += OnCellVisibilityChanged;

			titleLabel           = GetUIComponent<BaseLabel>("TitleBar/Text");
			counterLabel         = GetUIComponent<BaseLabel>("TitleBar/TextNumberBackground/Text");
			collectAllButton     = GetUIComponent<BaseButton>("TitleBar/CollectButton");
			noDataAvailableLabel = GetUIComponent<BaseLabel>("NoDataAvailableLabel");
		}

		public void RegisterCore()
		{
			SignalRegistry.Get<RewardInboxUpdatedSignal>().AddListener(OnDataReceived);
		}

		public void UnRegisterCore()
		{
			SignalRegistry.Get<RewardInboxUpdatedSignal>().RemoveListener(OnDataReceived);
		}

		public override void RegisterView()
		{
			base.RegisterView();
			collectAllButton.AddPressedListener(OnPressedCollectAll);
			// Stays hidden until UpdateData finds at least one entry.
			collectAllButton.SetVisible(false);
		}

		public override void UnRegisterView()
		{
			base.UnRegisterView();
			collectAllButton.RemovePressedListener(OnPressedCollectAll);
		}

		public void UpdateData()
		{
			RewardInboxModel inboxModel = ModelRegistry.Get<RewardInboxModel>();

			// The entries are copied into a new list, so the scroller works on its own list
			// instead of the model's collection.
			var entries = new System.Collections.Generic.List<RewardInboxEntryVO>(inboxModel.GetInboxEntries(RewardType));
			UpdateData(entries);

			bool hasEntries = entries.Count > 0;
			noDataAvailableLabel.SetVisible(!hasEntries);

			collectAllButton.SetVisible(hasEntries);

			titleLabel.SetLabel(titleTextId);
			// The counter comes from a separate count query on the model, not from entries.Count.
			counterLabel.SetLabel(inboxModel.GetInboxEntryCount(RewardType).ToString());

			// Resets the scroll position once the content fits without scrolling, for example
			// after collecting leaves only a few entries.
			if (!myScroller.CanScroll)
			{
				myScroller.JumpToStart();
			}
		}

		protected virtual void OnDataReceived()
		{
			UpdateData();
		}

		public virtual void SetParent(Transform parent)
		{
			// Passing false keeps the prefab's local layout values instead of its world position.
			transform.SetParent(parent, false);
		}

		private void OnPressedCollectAll()
		{
			SignalRegistry<RewardTypes>.Get<CollectAllInboxRewardsOfTypeSignal>().Dispatch(RewardType);
		}
	}
}
