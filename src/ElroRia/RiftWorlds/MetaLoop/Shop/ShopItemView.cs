/*
 * Displays one shop package in a list cell and reacts to purchases of that package. UpdateView
 * stores the package and shows its icon, name, primary reward amount and price. While the cell is
 * enabled it listens for ShopPackagePurchasedSignal. When the purchased id matches its package, it
 * plays a currency explosion animation for soft or hard currency, or opens the choice popup for
 * special offers. The listener is added in OnEnable and removed in OnDisable, so disabled cells do
 * not react.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Helpers.Animation;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using UI = ElroRia.RiftWorlds.UI;
using Manage = ElroRia.RiftWorlds.Communication.Manage;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    public class ShopItemView : ScrollListCellView<ShopPackageConfigurationVO>
    {
        public Image Image;
        public UI.BaseLabel DescriptionLabel;
        public UI.BaseLabel QuantityLabel;
        public UI.BaseLabel ButtonLabel;
        public CurrencyIcon Icon;

        private ShopPackageConfigurationVO package;

        private void OnEnable()
        {
            Manage.SignalRegistry<int, RewardConfigurationVO>.Get<ShopPackagePurchasedSignal>().AddListener(ShopPackagePurchased);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            Manage.SignalRegistry<int, RewardConfigurationVO>.Get<ShopPackagePurchasedSignal>().RemoveListener(ShopPackagePurchased);
        }

        /// <summary>
        /// Every enabled cell receives each purchase signal; comparing ids limits the reaction to
        /// the cell that shows the bought package.
        /// </summary>
        private void ShopPackagePurchased(int id, RewardConfigurationVO reward)
        {
            if (package.Id == id)
            {
                int max = 0;

                switch (package.Type)
                {
                    case ShopPackageTypes.SoftCurrency:
                        // The animated icon count is derived by AmountToShow from the reward's
                        // maximum, with 10 as its second argument, and the animation starts at
                        // this cell's image position.
                        max = ElroRia.RiftWorlds.Helpers.Animation.AnimationHelper.AmountToShow(reward.GetPrimaryReward().PossibleRewardConfiguration.Max, 10);
                        UIAnimationManager.Instance.AnimateWithExplosion(max, AnimationTargetType.SoftCurrencyIcon, Image.rectTransform.position, GetComponentInParent<Canvas>());
                        break;
                    case ShopPackageTypes.HardCurrency:
                        // Hard currency divides the reward maximum by 1000 before deriving the
                        // count, so a maximum of 5000 is passed to AmountToShow as 5.
                        max = ElroRia.RiftWorlds.Helpers.Animation.AnimationHelper.AmountToShow(reward.GetPrimaryReward().PossibleRewardConfiguration.Max / 1000, 10);
                        UIAnimationManager.Instance.AnimateWithExplosion(max, AnimationTargetType.HardCurrencyIcon, Image.rectTransform.position, GetComponentInParent<Canvas>());
                        break;
                    case ShopPackageTypes.SpecialOffers:
                        // Special offers play no animation; instead the reward is wrapped in a
                        // choicePopup RewardContext and ShopChoicePopupDialog is opened with it.
                        var context = new RewardContext(RewardPopupTypes.choicePopup, reward);
                        Manage.SignalRegistry<GeneralUtilities.Helpers.PopupNames, RiftWorldsClient.UICommunication.WindowManager.TransitionContext>.Get<RiftWorldsClient.WindowManager.Signals.OpenPopupSignal>().Dispatch(GeneralUtilities.Helpers.PopupNames.ShopChoicePopupDialog, context);
                        break;
                    default:
                        break;
                }
            }
        }

        public override void UpdateView(ShopPackageConfigurationVO package)
        {
            this.package = package;
            var spriteProvider = AssetsDatabase.ShopPackagesIconProvider;
            var sprite = spriteProvider.GetAsset(package.Id);

            // Aspect preservation is set first, then SetNativeSize resizes the image to the new
            // sprite's native size.
            Image.preserveAspect = true;
            Image.sprite = sprite;
            Image.SetNativeSize();

            DescriptionLabel.SetLabel(package.Name);

            RewardConfigurationVO rewardConfig = ServiceRegistry.Get<RewardConfigurationService>().GetRewardById(package.RewardId);
            var reward = rewardConfig.GetPrimaryReward();
            // The quantity shown is the Max of the primary reward's possible configuration.
            QuantityLabel.SetLabel(reward.PossibleRewardConfiguration.Max.ToString());

            if (reward is TicketRewardEntity)
            {
                // Ticket rewards put the ticket's reward on the image's TicketTooltipElement as
                // its tooltip context.
                Image.gameObject.RequireComponent<TicketTooltipElement>().TooltipContext = (reward as TicketRewardEntity).Reward;
            }

            // Hard cost wins when both prices are set, so hard 50 with soft 200 shows the
            // hard-currency icon and "50". When both are zero, no icon and an empty label are
            // shown.
            if (package.HardCurrencyCost > 0)
            {
                Icon.ShowHardCurrency();
                ButtonLabel.SetLabel(package.HardCurrencyCost.ToString());
            }
            else if (package.SoftCurrencyCost > 0)
            {
                Icon.ShowSoftCurrency();
                ButtonLabel.SetLabel(package.SoftCurrencyCost.ToString());
            }
            else
            {
                Icon.ShowNone();
                ButtonLabel.SetLabel(string.Empty);
            }
        }
    }
}
