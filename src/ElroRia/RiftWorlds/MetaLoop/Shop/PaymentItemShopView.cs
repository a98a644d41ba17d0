/*
 * Shows one payment package and animates its purchase. UpdateView stores the package and fills the
 * icon, description, current and original hard currency amounts and price, using payment
 * configuration and store data. The struck-out original amount shows only while
 * PrimeTimeService.IsValid returns true. While enabled, the view listens for
 * PurchasePaymentPackageCompleteSignal and, on a successful purchase whose id matches its package,
 * plays a hard-currency explosion from its icon.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Helpers.Animation;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;
using ServiceRegistry = ElroRia.RiftWorlds.Communication.ServiceRegistry;

namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    public class PaymentItemShopView : ScrollListCellView<global::Core.Payment.GamePaymentPackage>
    {
        private Image image;
        private BaseLabel descriptionLabel;
        private BaseLabel originalQuantityLabel;
        private Image strikeOutLine;
        private BaseLabel quantityLabel;
        private BaseLabel buttonLabel;
        /// <summary>
        /// Set by UpdateView and read by the purchase handler. A purchase signal arriving before
        /// any UpdateView finds it unset.
        /// </summary>
        private global::Core.Payment.GamePaymentPackage package;

        protected override void Awake()
        {
            base.Awake();

            image = GetUIComponent<Image>("Background/Image");
            descriptionLabel = GetUIComponent<BaseLabel>("Background/DescriptionText");
            originalQuantityLabel = GetUIComponent<BaseLabel>("Background/OriginalQuantity");
            strikeOutLine = GetUIComponent<Image>("Background/OriginalQuantity/StrikeOutLine");
            quantityLabel = GetUIComponent<BaseLabel>("Background/CurrentQuantity");
            buttonLabel = GetUIComponent<BaseLabel>("Background/Button/CostText");
        }

        /// <summary>
        /// Subscribed only while enabled and removed in OnDisable, so only active cells react to
        /// purchases.
        /// </summary>
        private void OnEnable()
        {
            SignalRegistry<bool, string>.Get<PurchasePaymentPackageCompleteSignal>()
                .AddListener(ShopPackagePurchased);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            SignalRegistry<bool, string>.Get<PurchasePaymentPackageCompleteSignal>()
                .RemoveListener(ShopPackagePurchased);
        }

        /// <summary>
        /// Every enabled cell receives every completion. Failures are ignored, and the id match
        /// below limits the animation to the purchased package's cell.
        /// </summary>
        private void ShopPackagePurchased(bool success, string id)
        {
            if (!success)
            {
                return;
            }

            if (package.ProductIdentifier.Equals(id))
            {
                var showNum = 0;
                    
                // The original amount is divided by 1000 and passed to AmountToShow with 10. For
                // example, 5000 gives 5.
                showNum = AnimationHelper.AmountToShow(package.HardCurrencyOriginal/1000,10);
                // Starts at the icon's position on the enclosing canvas.
                UIAnimationManager.Instance.AnimateWithExplosion(showNum, AnimationTargetType.HARD_CURRENCY, image.rectTransform.position, GetComponentInParent<Canvas>(), null);
            }
        }

        public override void UpdateView(global::Core.Payment.GamePaymentPackage package)
        {
            this.package = package;

            // Looks up configuration by the package's product identifier. It supplies both the
            // icon id and the description tag used below.
            PaymentConfigurationVO paymentConfigurationVO = ServiceRegistry
                .Get<PaymentsConfigurationService>()
                .GetConfigByTag(package.ProductIdentifier);

            var primeService = Communication.ServiceRegistry.Get<global::ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Service.PrimeTimeService>();
            
            Sprite iconSprite =
                AssetsDatabase.PaymentsIconProvider.GetAsset(paymentConfigurationVO.IconId);

            // The aspect ratio is preserved, then the image is resized to the sprite's native
            // size.
            image.preserveAspect = true;
            image.sprite = iconSprite;
            image.SetNativeSize();

            var originalQuantityString = package.HardCurrencyOriginal.ToString();
            
            originalQuantityLabel.SetLabel(originalQuantityString);
            // Label and strike-out line share one condition, so they show and hide together.
            originalQuantityLabel.SetVisible(primeService.IsValid());
            var strikeOutLineRectTransform = strikeOutLine.GetComponent<RectTransform>();
            // The line is 20 units per character of the original amount, height unchanged. For
            // example, "1200" gives width 80.
            strikeOutLineRectTransform.sizeDelta = new Vector2(20*originalQuantityString.Length, strikeOutLineRectTransform.sizeDelta.y);
            strikeOutLine.gameObject.SetActive(primeService.IsValid());

            descriptionLabel.SetLabel(paymentConfigurationVO.LocaTag);
            quantityLabel.SetLabel(package.HardCurrency.ToString());
            
            // The price text comes from the package's store data and is shown as given.
            var priceString = package.ShopData.PriceAsString;
            
            buttonLabel.SetLabel(priceString);
        }
    }
}
