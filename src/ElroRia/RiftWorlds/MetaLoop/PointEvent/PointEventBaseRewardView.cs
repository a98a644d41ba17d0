/*
 * Shows one reward tier of a point event: its rewards as a list, plus images that reflect the
 * tier's status. Awake finds the child widgets and sets up reward tooltips on the list. OnEnable
 * and OnDisable register and unregister the list's view, so the list follows this object's active
 * state. UpdateView turns the tier's reward into list items, hands them to the list and toggles
 * the highlight and cross.
 */
using ElroRia.RiftWorlds.MetaLoop.BattleSetup;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity;
using ElroRia.RiftWorlds.UI;
using System.Collections.Generic;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
	public class PointEventBaseRewardView : BaseUI
	{
		protected RewardListController rewardListController;
		protected Image highlightedBackground;
		protected Image checkMarkImage;
		protected Image crossImage;

		protected override void Awake()
		{
			base.Awake();

			rewardListController = this.GetUIComponent<RewardListController>("RewardsList/Controller");
			highlightedBackground = this.GetUIComponent<Image>("Highlight");
			checkMarkImage = this.GetUIComponent<Image>("Checkmark");
			crossImage = this.GetUIComponent<Image>("Cross");

			rewardListController.SetUpTooltips();
		}

		protected void OnEnable()
		{
			rewardListController.RegisterView();
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			rewardListController.UnRegisterView();
		}

		public virtual void UpdateView(EventRewardEntity rewardTier, bool eventFinished)
		{
			IList<BaseRewardListItem> rewards = MetaLoop.Rewards.RewardHelper.CreateFrom(rewardTier.Reward, false);
			rewardListController.UpdateData(rewards);

			// The highlight shows for every status except LOCKED.
			highlightedBackground.gameObject.SetActive(rewardTier.Status != RiftWorldsClient.PointEvent.Enums.EventRewardStatuses.LOCKED);
			// The cross shows only for a tier still LOCKED after the event finished; a LOCKED tier
			// while the event runs shows neither highlight nor cross.
			crossImage.gameObject.SetActive(eventFinished && rewardTier.Status == RiftWorldsClient.PointEvent.Enums.EventRewardStatuses.LOCKED);
		}
	}
}
