/*
 * Shows one reward inbox entry in a scroll list cell: the sender, the first reward item built from
 * the entry's reward, and a remaining-time text when the entry can expire. Awake finds the child
 * UI parts by path, and UpdateView stores the entry and fills them. While the cell is enabled it
 * listens for the expiration-refresh signal, which re-formats the time from the stored entry. It
 * also listens for collect presses, which dispatch the stored entry's id. OnDisable removes both
 * listeners.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Quest;
using ElroRia.RiftWorlds.MetaLoop.Rewards;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
	public class RewardInboxItemView : ScrollListCellView<RewardInboxEntryVO>
	{
		protected BaseButton         collectButton;
		protected BaseLabel          nameLabel;
		protected BaseLabel          expirationTitleLabel;
		protected BaseLabel          expirationLabel;
		private   ScrollListQuestRewardCellView rewardCell;
		private   RewardInboxEntryVO reward;

		protected override void Awake()
		{
			base.Awake();
			Button               = GetComponent<BaseButton>();
			nameLabel            = GetUIComponent<BaseLabel>("NameLabel");
			expirationTitleLabel = GetUIComponent<BaseLabel>("ExpirationTitleLabel");
			expirationLabel      = GetUIComponent<BaseLabel>("ExpirationLabel");
			rewardCell           = GetUIComponent<ScrollListQuestRewardCellView>("Reward");
			collectButton        = GetUIComponent<BaseButton>("CollectButton");
		}

		public override void UpdateView(RewardInboxEntryVO reward)
		{
			this.reward = reward;

			nameLabel.SetLabel(reward.Sender);

			// The false flag goes where BaseRewardDialog passes context.EnableActions, so the
			// preview item is built without actions.
			var createFrom = RewardHelper.CreateFrom(reward.Reward, false);
			// Only the first created item is shown, so the entry's reward must produce at least
			// one item.
			rewardCell.UpdateView(createFrom[0]);

			// avoid duplication of logic for setting expiration
			UpdateExpirationLabel();
		}

		/// <summary>
		/// Reads the reward stored by UpdateView, so it must not run before the first UpdateView.
		/// Both labels are hidden for non-expirable entries, which keeps old time text on a reused
		/// cell out of view.
		/// </summary>
		private void UpdateExpirationLabel()
		{
			expirationTitleLabel.SetVisible(reward.IsExpirable);
			expirationLabel.SetVisible(reward.IsExpirable);

			if (reward.IsExpirable)
			{
				expirationLabel.SetLabel(ServiceRegistry.Get<TimeService>().FormatDurationFromTimeStamp(reward.ExpirationTimestamp));
			}
		}

		protected void OnEnable()
		{
			SignalRegistry.Get<UpdateRewardInboxExpirationTimesSignal>().AddListener(UpdateExpirationLabel);
			// The listener is added on every enable and cleared on disable, so listeners do not
			// pile up across enable cycles.
			collectButton.AddPressedListener(OnPressedCollect);
		}

		protected override void OnDisable()
		{
			SignalRegistry.Get<UpdateRewardInboxExpirationTimesSignal>().RemoveListener(UpdateExpirationLabel);
			// This clears every pressed listener on the collect button, not only OnPressedCollect.
			collectButton.RemoveAllPressedListeners();
		}

		private void OnPressedCollect()
		{
			// Only the id is sent. Whatever listens for this signal does the collecting.
			SignalRegistry<int>.Get<CollectInboxRewardSignal>().Dispatch(reward.Id);
		}

        public override void OnCellViewVisibilityUpdated(bool visible)
        {
            // Forwards visibility changes to the nested reward cell so it can react to scrolling
            // in and out of view.
            rewardCell.OnCellViewVisibilityUpdated(visible);
        }
    }
}
