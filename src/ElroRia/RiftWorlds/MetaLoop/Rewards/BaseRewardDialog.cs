/*
 * Shows the rewards held in a RewardContext as a popup. On each context change it chooses a title
 * id and sound from the popup type, builds the reward items using the context's action flag, and
 * loads them into a centred reward list. The dialog closes on OK, when a reward item's post-action
 * callback fires, or when the list reports no cells left. Close also fires the context's close
 * action when one is set. Because of that, a context must have arrived through OnContextChanged
 * before Close runs.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.MetaLoop.BattleSetup;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Enums;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Rewards
{
	public class BaseRewardDialog : PopupWithClose
	{
		private BaseLabel        titleLabel;
		private BaseButton       okButton;
		private RewardListController rewardListController;
		private RewardContext    context;

		protected override void SetupDialog()
		{
			base.SetupDialog();

			titleLabel           = GetUIComponent<BaseLabel>("UICanvas/Background/Title");
			okButton             = GetUIComponent<BaseButton>("UICanvas/Background/OkButton");
			rewardListController = GetUIComponent<RewardListController>("UICanvas/Background/RewardsList/Controller");
			rewardListController.SetUpTooltips();
            // Lets the dialog notice when item actions empty the list.
            rewardListController.RewardsUpdated += OnRewardsUpdated;
        }

		protected override void RegisterView()
		{
			base.RegisterView();

			okButton.AddPressedListener(OnPressedOk);
			rewardListController.RegisterView();
            // When an item's action completes, this callback closes the dialog.
            rewardListController.RewardPostActionCallback = ButtonClickCallBack;
		}

        protected override void UnRegisterView()
		{
			okButton.RemoveAllPressedListeners();
            rewardListController.UnRegisterView();
			// Cleared so the detached list can no longer close the dialog.
			rewardListController.RewardPostActionCallback = null;
            base.UnRegisterView();
        }

		protected override void OnContextChanged()
		{
			base.OnContextChanged();
			context = GetContext<RewardContext>();

			var   titleId = string.Empty;
			// Types that are not listed keep the CollectReward sound and an empty title. Only
			// Chest changes the sound.
			UISounds sound   = UISounds.CollectReward;
			switch (context.PopupType)
			{
				case RewardPopupTypes.Chest:
					sound   = UISounds.OpenChest;
					titleId = "rewardinbox_label_chests";
					break;
				case RewardPopupTypes.Quest:
					titleId = "quests_label_rewards";
					break;
				case RewardPopupTypes.Prime:
					titleId = "prime_label_primeday_rewards";
					break;
				case RewardPopupTypes.InboxReward:
					titleId = "rewardinbox_label_rewards";
					break;
				case RewardPopupTypes.InGameShop:
					titleId = "ingamestore_label_item_bought";
					break;
			}

			UIAudioManager.Instance.PlaySound(sound);

			titleLabel.SetLabel(titleId);

			// The context's EnableActions decides whether the created items offer actions, unlike
			// the inbox cell preview, which passes false.
			var rewardItems = RewardHelper.CreateFrom(context.Reward, context.EnableActions);
			rewardListController.UpdateData(rewardItems);
			rewardListController.CenterElements(5);
		}

        private void ButtonClickCallBack()
        {
            Close();
        }

        private void OnRewardsUpdated()
        {
            // Example: the last item's action removes it, NumberOfCells becomes 0, and the dialog
            // closes itself.
            if (rewardListController.myScroller.NumberOfCells == 0)
            {
                Close();
            }
        }


        private void OnPressedOk()
		{
			Close();
		}

		public override void Close()
		{
			// The base close runs first, and the close action fires afterwards. The stored context
			// is read here, so it must be set.
			base.Close();

			if (context.OnCloseRewaradAction != null)
			{
				GenericEventHandlerHelper.Fire(context.OnCloseRewaradAction);
			}
		}
	}
}
