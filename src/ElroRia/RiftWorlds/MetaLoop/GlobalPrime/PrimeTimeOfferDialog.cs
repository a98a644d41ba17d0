/*
 * Fills the PrimeTime offer dialog. SetupDialog finds the bonus label and the bottom bar anchor
 * and sets the prime type. InitializeViewFromCore then sets the shop source and title, shows the
 * current bonus from the PrimeTime model, and dispatches the popup-displayed signal.
 */
namespace ElroRia.RiftWorlds.MetaLoop.GlobalPrime
{
    using Assets.Scripts.Helpers;
    using Communication.Manage;
    using RiftWorldsClient.PrimeEvent.Enums;
    using RiftWorldsClient.PrimeEvent.Model;
    using RiftWorldsClient.PrimeEvent.Signals.Flow;
    using RiftWorldsClient.PrimeEvent.VOs;
    using RiftWorldsClient.Shop.VOs;
    using UI;
    using UnityEngine;
    using DG.Tweening;
    using RiftWorldsClient.Helpers;
    using RiftWorldsClient;

    public class PrimeTimeOfferDialog : BasePrimeOfferDialog
    {
        private BaseLabel bonusLabel;

        public PrimeTimeOfferDialog()
        {
        }

        protected override void SetupDialog()
        {
            // Base setup runs before the lookups, and the paths must match the prefab hierarchy.
            base.SetupDialog();

            this.bonusLabel = this.GetUIComponent<BaseLabel>("UICanvas/Background/PrimeTimePanel/BonusLabel");
            this.bottomBarPosition = this.GetGameObject("UICanvas/Background/PrimeTimePanel/BottomBarPosition");

            this.primeType = PrimeTypes.PrimeTime;
        }

        protected override void InitializeViewFromCore()
        {
            this.shopSource = ShopSources.PRIME_TIME;

            this.titleLabel.SetLabel("prime_label_primetime_title");

            PrimeTimeModel primeTimeModel = ModelRegistry.Get<PrimeTimeModel>();
            PrimeTimeInfoVO primeTimeInfo = primeTimeModel.PrimeTimeInfo;

            int bonusPercentage = primeTimeInfo.Bonus;
            this.bonusLabel.SetLabel("prime_label_primetime_percentage", bonusPercentage.ToString());
            // The same bonus number feeds both localized strings, so a Bonus of 25 passes "25" to
            // each.
            this.messageLabel.SetLabel("prime_label_primetime_message", bonusPercentage.ToString());

            // Dispatched only after the labels are set.
            SignalRegistry<PrimeTypes>.Get<PrimePopupDisplayedSignal>().Dispatch(PrimeTypes.PrimeTime);
        }
    }
}
