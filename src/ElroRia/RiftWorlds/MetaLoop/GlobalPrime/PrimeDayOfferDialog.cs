/*
 * Fills and shows the PrimeDay offer dialog. SetupDialog looks up its widgets by hierarchy path.
 * RegisterView and UnRegisterView attach and detach the hero-drag handler and the reward list.
 * InitializeViewFromCore reads the current PrimeDay state and its configuration to fill the
 * progress bar, reward list, hero model, counter and message, then dispatches a signal that the
 * PrimeDay popup was shown. Dragging on the rotate panel turns the displayed hero model.
 */
namespace ElroRia.RiftWorlds.MetaLoop.GlobalPrime
{
    using Assets.Scripts.Helpers;
    using Assets.Scripts.MetaLoop.Rewards;
    using BattleSetup;
    using Common;
    using Common.Heroes;
    using Communication;
    using Communication.Manage;
    using DG.Tweening;
    using Rewards;
    using RiftWorldsClient;
    using RiftWorldsClient.Helpers;
    using RiftWorldsClient.PrimeEvent.Balancing.Services;
    using RiftWorldsClient.PrimeEvent.Balancing.VOs;
    using RiftWorldsClient.PrimeEvent.Enums;
    using RiftWorldsClient.PrimeEvent.Model;
    using RiftWorldsClient.PrimeEvent.Signals.Flow;
    using RiftWorldsClient.PrimeEvent.VOs;
    using RiftWorldsClient.Reward.Balancing.Services;
    using RiftWorldsClient.Reward.Balancing.VOs;
    using RiftWorldsClient.Reward.Service;
    using RiftWorldsClient.Reward.VOs;
    using UI;
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class PrimeDayOfferDialog : BasePrimeOfferDialog
    {
        private RectTransform backgroundRect;
        private BaseLabel offerCounterLabel;
        private RewardListController rewardListController;
        private BaseProgressBar progressBar;
        private HeroModelUI heroModelUI;
        private RotatePanel rotatePanel;

        public PrimeDayOfferDialog()
        {
        }

        protected override void SetupDialog()
        {
            // The base setup runs first. The lookups below use fixed paths that must match the
            // dialog's prefab hierarchy, and bottomBarPosition and primeType are inherited fields
            // that this subclass fills in.
            base.SetupDialog();

            this.backgroundRect = this.GetUIComponent<RectTransform>("UICanvas/Background");
            this.offerCounterLabel = this.GetUIComponent<BaseLabel>("UICanvas/Background/PrimeDayPanel/Counter/Label");
            this.rewardListController = this.GetUIComponent<RewardListController>("UICanvas/Background/PrimeDayPanel/Rewards/RewardsList/Controller");
            this.progressBar = this.GetUIComponent<BaseProgressBar>("UICanvas/Background/PrimeDayPanel/ProgressBar");
            this.bottomBarPosition = this.GetGameObject("UICanvas/Background/PrimeDayPanel/BottomBarPosition");

            this.heroModelUI = this.GetUIComponent<HeroModelUI>("UICanvas/HeroModelPanel");
            this.rotatePanel = this.GetUIComponent<RotatePanel>("UICanvas/Background/RotatePanel");

            this.primeType = PrimeTypes.PrimeDay;
        }

        protected override void RegisterView()
        {
            base.RegisterView();

            // Subscribed here and removed in UnRegisterView, so the drag handler is attached only
            // while the view is registered.
            this.rotatePanel.OnDragAction += this.OnRotateHero;

            this.rewardListController.RegisterView();
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();

            this.rotatePanel.OnDragAction -= this.OnRotateHero;

            this.rewardListController.UnRegisterView();
        }

        protected override void InitializeViewFromCore()
        {
            this.shopSource = ShopSources.PRIME_DAY;

            this.titleLabel.SetLabel("prime_label_primeday_title");

            PrimeDayModel primeDayModel = ModelRegistry.Get<PrimeDayModel>();
            PrimeDayInfoVO primeDayInfo = primeDayModel.PrimeDayInfo;

            PrimeDayConfigurationService configurationService = ServiceRegistry.Get<PrimeDayConfigurationService>();
            // The player's progress comes from the model, while the target amounts and the reward
            // id come from the configuration selected by the info's ConfigId.
            PrimeDayConfigurationVO primeDayConfigurationVo = configurationService.GetPrimeDayConfiguration(primeDayInfo.ConfigId);

            int boughtHardCurrency = primeDayInfo.BoughtHardCurrency;
            int requiredHardCurrency = primeDayConfigurationVo.RequiredHardCurrencyAmount;

            // The float cast avoids integer division: 150 bought of 500 required gives 0.3 here,
            // where integer division would give 0, and the label reads "150/500".
            this.progressBar.Progress = boughtHardCurrency / (float)requiredHardCurrency;
            this.progressBar.SetLabel(boughtHardCurrency + "/" + requiredHardCurrency);

            RewardService rewardService = ServiceRegistry.Get<RewardService>();
            RewardConfigurationVO rewardConfigurationVo = ServiceRegistry.Get<RewardConfigurationService>().GetRewardById(primeDayConfigurationVo.RewardId);
            var rewards = RewardHelper.CreateFrom(rewardConfigurationVo, false);
            this.rewardListController.UpdateData(rewards);
            this.rewardListController.CenterElements(5);

            // The same reward id is checked for a hero. A null result hides the model, disables
            // dragging on the rotate panel and leaves the background at x 0, while a hero shifts
            // the background by 80 on x.
            HeroRewardVO primeHeroRewardVo = rewardService.GetHeroFromReward(primeDayConfigurationVo.RewardId);
            this.heroModelUI.SetVisible(primeHeroRewardVo != null);
            this.rotatePanel.enabled = primeHeroRewardVo != null;
            if (primeHeroRewardVo != null)
            {
                this.SetCharacterPrimeDay(primeHeroRewardVo.ConfigId);
            }

            const float POSITION_WHEN_HERO = 80f;
            this.backgroundRect.anchoredPosition = new UnityEngine.Vector2(primeHeroRewardVo != null ? POSITION_WHEN_HERO : 0f, 0f);

            int receivedCount = primeDayInfo.ReceivedCount;
            int maximalBuyAmount = primeDayConfigurationVo.MaximalBuyAmount;
            // Shows how many offers were received out of the configured maximum, for example 2 and
            // 3.
            this.offerCounterLabel.SetLabel("prime_label_primeday_offer", receivedCount.ToString(), maximalBuyAmount.ToString());

            // The difference is shown as is: with 150 of 500 the message gets 350, and if bought
            // exceeds required the number passed is negative.
            int missingCurrencyAmountUntilReward = requiredHardCurrency - boughtHardCurrency;
            this.messageLabel.SetLabel("prime_label_primeday_message", missingCurrencyAmountUntilReward.ToString());

            SignalRegistry<PrimeTypes>.Get<PrimePopupDisplayedSignal>().Dispatch(PrimeTypes.PrimeDay);
        }

        private void SetCharacterPrimeDay(int configId)
        {
            this.heroModelUI.SetHero(configId);
        }

        private void OnRotateHero(PointerEventData pointerEventData)
        {
            // The rotation is the negated horizontal pointer movement of this drag event, so
            // dragging 12 units to the right turns the hero by -12 around Y.
            this.heroModelUI.RotateHeroAroundY(-pointerEventData.delta.x);
        }
    }
}
