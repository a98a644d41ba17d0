/*
 * Chest reward entry. The icon comes from the chest configuration's rarity, and the name from a
 * localization key built from that rarity. The amount is shown as both the short description and
 * the amount label. The action button always counts as a custom action. Clicking it dispatches
 * OpenDialogSignal to open the reward inbox on its chest tab, then runs the optional post-action
 * callback. The status callback is not invoked.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using UnityEngine;
using ElroRia.RiftWorlds.Communication.Manage;
using Core.Localization;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items
{
	public class ChestRewardListItem : RewardListItem<ChestRewardEntity>
	{
		public ChestRewardListItem(ChestRewardEntity reward, BaseRewardListItemContext context)
			: base(reward, context)
		{

		}

		public override Sprite GetIcon()
		{
			var chest = this.rewardEntity.Reward.Configuration;

			return AssetsDatabase.ChestIconProvider.GetAsset(chest.Rarity);
		}

		public override string GetShortLocalizedDescription()
		{
			return this.rewardEntity.Amount.ToString();
		}

		public override string GetLocalizedDescription()
		{
			var chest = this.rewardEntity.Reward.Configuration;
			// A rarity R produces the key "chests_name_R", with R taken from the rarity's
			// ToString.
			return Localize.Text("chests_name_" + chest.Rarity);
		}

		public override string ActionButtonLocaKey { get { return @"chests_reward_button_goto"; } }

		public override void OnActionButtonClicked(OnItemStatusChanged callback, System.Action postActionCallback = null)
		{
			SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.REWARD_INBOX,
				new RewardInboxContext(RewardInboxTabs.Chest));

			// The callback is optional and runs only after the dialog signal has been dispatched.
			if(postActionCallback != null)
				postActionCallback();
		}

		public override string GetAmountLabel()
		{
			return this.rewardEntity.Amount.ToString();
		}

		/// <summary>
		/// Because this is true, ActionButtonEnabled depends only on the context's ActionEnabled
		/// flag.
		/// </summary>
		public override bool HasCustomAction { get { return true; } }
	}
}
