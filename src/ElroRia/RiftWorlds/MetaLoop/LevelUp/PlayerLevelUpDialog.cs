/*
 * Shows a popup announcing the player's new level and the reward that comes with it. SetupDialog
 * looks up the OK button, the reward list and the level-up animation. RegisterView hooks the OK
 * press and the reward list's post-action callback, and UnRegisterView removes both before the
 * base teardown. InitializeViewFromCore reads the PlayerLevelUpContext, turns its reward into list
 * items, starts the animation and sets the level label. Pressing OK, or the reward list firing its
 * post-action callback, closes the dialog.
 */
namespace ElroRia.RiftWorlds.MetaLoop.LevelUp
{
    using System.Collections.Generic;
    using global::Core.Localization;
    using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
    using ElroRia.RiftWorlds.Assets.Scripts.UI;
    using ElroRia.RiftWorlds.MetaLoop.BattleSetup;
    using ElroRia.RiftWorlds.MetaLoop.BattleResults.Components;
    using ElroRia.RiftWorlds.MetaLoop.Rewards;
    using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
    using ElroRia.RiftWorlds.UI;

    /// <summary>
    /// Player level up dialog.
    /// </summary>
    public class PlayerLevelUpDialog : PopupWithClose
    {
        /// <summary>
        /// Ok button.
        /// </summary>
        private BaseButton okButton;

        /// <summary>
        /// Rewards list.
        /// </summary>
        private RewardListController rewardListController;

        /// <summary>
        /// List of reward data.
        /// </summary>
        private IList<BaseRewardListItem> rewards;

        /// <summary>
        /// Player level up animation
        /// </summary>
        private LevelUpAnimationComponent animationComponent;

        /// <summary>
        /// Setups the dialog.
        /// </summary>
        protected override void SetupDialog()
        {
            base.SetupDialog();

            this.okButton = this.GetUIComponent<BaseButton>("UICanvas/OkButton");
            this.rewardListController = this.GetUIComponent<RewardListController>("UICanvas/Background/RewardsList/Controller");
            // Tooltips are prepared once, while the dialog is set up, rather than on each data
            // update.
            this.rewardListController.SetUpTooltips();
            this.animationComponent = this.GetUIComponent<LevelUpAnimationComponent>("UICanvas/LevelUpAnimationContainer");
        }

        /// <summary>
        /// Registers the view.
        /// </summary>
        protected override void RegisterView()
        {
            base.RegisterView();

            this.okButton.AddPressedListener(this.OnPressedOk);
            this.rewardListController.RegisterView();
            // Routing the reward list's post action here means acting on a reward closes the
            // dialog, just as OK does.
            this.rewardListController.RewardPostActionCallback = this.ButtonClickCallBack;
        }

        /// <summary>
        /// Un-registers the view.
        /// </summary>
        protected override void UnRegisterView()
        {
            this.okButton.RemoveAllPressedListeners();
            this.rewardListController.UnRegisterView();
            // Clearing the callback stops the reward list from closing this dialog after the view
            // is unregistered.
            this.rewardListController.RewardPostActionCallback = null;
            // The base teardown runs last, after this dialog's own listeners are gone, mirroring
            // RegisterView where the base runs first.
            base.UnRegisterView();
        }

        /// <summary>
        /// Initializes the view from core.
        /// </summary>
        protected override void InitializeViewFromCore()
        {
            PlayerLevelUpContext context = this.GetContext<PlayerLevelUpContext>();

            this.rewards = RewardHelper.CreateFrom(context.Reward, true);

            this.rewardListController.UpdateData(this.rewards);
            this.rewardListController.CenterElements(4);
            this.animationComponent.StartAnimation();
            // The label is the localized "powerup_level" text, a space, then the number; for
            // NewLevel 12 it ends in " 12".
            this.animationComponent.SetLevelLabelText(Localize.Text("powerup_level") + " " + context.NewLevel);
        }

        private void ButtonClickCallBack()
        {
            this.Close();
        }

        /// <summary>
        /// Called when pressed OK button.
        /// </summary>
        private void OnPressedOk()
        {
            this.Close();
        }
    }
}
