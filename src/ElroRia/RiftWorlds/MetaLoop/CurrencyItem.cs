/*
 * Displays the amount of one currency, chosen per instance in the inspector, with an optional
 * countdown. Register looks up the label, icon and plus button, and it must run before the other
 * methods use them. Start reads the current amount from ResourceService and subscribes to
 * ResourceUpdatedSignal. A rising value is counted up by a coroutine with a punch-scale tween on
 * each step. Falls, inactive objects and enable or disable events jump straight to the final
 * value. The plus button opens the shop for this currency.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using Elroria.Core.Tracking;
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Model;
using Core.Payment;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop
{
    public class CurrencyItem : BaseUI
    {
        /// <summary>
        /// Seconds between count-up steps; with at most maxStep steps, a count-up lasts about one
        /// second.
        /// </summary>
        private const float oneStepCountingDuration = 0.05f;

        private const float amountCoefficient = 25;

        private const int maxStep = 20;

        private BaseLabel valueText;

        private Image currencyImage;

        /// <summary>
        /// currentValue is what the label shows; finalValue is the target of a count-up. Both start
        /// at -1 until the first amount arrives.
        /// </summary>
        private int currentValue = -1;

        private int finalValue = -1;

        private BaseButton plusButton;

        [SerializeField] private ResourceTypes currencyType;

        private int currentStep;

        private Common.DialogComponents.CurrencyBarController currencyBarController;

        protected override void Start()
        {
            base.Start();

            currencyBarController = GetComponentInParent<Common.DialogComponents.CurrencyBarController>();

            UpdateCurrencyValue();
            UpdateCurrencyTypeImage();

            SignalRegistry<ResourceTypes, int, float>.Get<ResourceUpdatedSignal>().AddListener(OnCurrencyUpdated);
        }

        public void Register()
        {  
            valueText = GetUIComponent<BaseLabel>("CurrencyAmountText");
            currencyImage = GetUIComponent<Image>("CurrencyIconImage");
            plusButton = GetUIComponent<BaseButton>();
            plusButton.AddPressedListener(OnPlusButtonClick);
        }

        public void UnRegister()
        {
            plusButton.RemovePressedListener(OnPlusButtonClick);
        }

        private void SetValue(int value, float countDownSeconds, bool countEnabled)
        {
            // A countdown under a millisecond is treated as none, so the plain amount is shown.
            if (countDownSeconds < 0.001f)
            {
                // Stops any running count-up, so only one counting coroutine changes currentValue
                // at a time.
                StopAllCoroutines();

                //if animation is finished and animation object was already deactivated, current value will be corrected on reenabling
                if (!countEnabled)
                {
                    FinalizeCurrentValue(value);
                }
                else if (!gameObject.activeInHierarchy)
                {
                    FinalizeCurrentValue(value);
                }
                else if (value >= currentValue)
                {
                    // An equal or higher amount is counted up from the displayed value, starting
                    // at step 0.
                    finalValue = value;
                    currentStep = 0;
                    StartCoroutine(StartCounting());
                }
                else
                {
                    //if we have got lower value at the end of animation right ahead (because somebody decreased value), let's do it instantly
                    FinalizeCurrentValue(value);
                }
            }
            else
            {
                // Shows the amount with the remaining time below it as minutes and two-digit
                // seconds. Only the Minutes part of the TimeSpan is used; for example, 125.4
                // seconds shows 2:05. This branch leaves currentValue and finalValue unchanged.
                var time = TimeSpan.FromSeconds(countDownSeconds);

                var countDownString = $"{value}\n<color=#808080><size=0.65em>({time.Minutes}:{(int)Mathf.Floor(time.Seconds + (float)time.Milliseconds / 1000):D2})</size></color>";
                valueText.SetLabel(countDownString);                           
            }
        }

        private void FinalizeCurrentValue(int value)
        {
            finalValue = value;
            SetCurrentValue(value);
        }

        private void OnEnable()
        {
            // On re-enable the label shows finalValue. The icon is then registered with
            // UIAnimationManager, and the cast to AnimationTargetType maps by the underlying enum
            // value.
            SetCurrentValue(finalValue);
            FinalizeAnimation();
            UIAnimationManager.Instance.Register((AnimationTargetType)currencyType, currencyImage.rectTransform);
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            // Unity stops coroutines when the object is deactivated, so an interrupted count-up is
            // settled here by showing finalValue and completing the tween.
            SetCurrentValue(finalValue);
            FinalizeAnimation();
        }

        private void OnPlusButtonClick()
        {
            var context = new CurrencyTypeContext(currencyType);
            // Both branches open the shop with this currency as context; the payment shop click is
            // tracked only when the current dialog is not ShopDialog.
            if (UIManager.Instance.CurrentDialog.GetType() == typeof(Shop.ShopDialog))
            {
                SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.Shop, context);
            }
            else
            {
                SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.Shop, context);
                var paymentsModel = ModelRegistry.Get<PaymentsModel>();
                var storeId = global::Core.Modularity.GetService<IPaymentService>().ActiveStoreId;
                StoreType storeType = paymentsModel.GetStoreType(storeId);
                TrackingEventHelper.TrackGamePaymentShopClick(GamePaymentShopClickPosition.IngameNotification, storeType);
            }
        }

        private void UpdateCurrencyValue()
        {
            var currency = ServiceRegistry.Get<ResourceService>().GetResourceByType(currencyType);
            // With countEnabled false, the initial amount is set at once rather than counted up.
            SetValue(currency.Amount, currency.SecondsToNextUpdate, false);
        }

        private void UpdateCurrencyTypeImage()
        {
            // Items outside a CurrencyBarController keep the sprite they already have.
            if (currencyBarController == null)
            {
                return;
            }

            currencyImage.sprite = ResourcesIconProvider.GetAsset(currencyType);
        }

        private void OnCurrencyUpdated(ResourceTypes currencyTypeUpdated, int value, float countDownSeconds)
        {
            if (currencyType == currencyTypeUpdated)
            {
                SetValue(value, countDownSeconds, true);
            }
        }

        private IEnumerator StartCounting()
        {
            // Runs until DoStep reaches the target or maxStep steps have run, then shows
            // finalValue, so the label ends on the target even if the increments fall short.
            while (currentStep < maxStep)
            {
                var continueAnimation = DoStep();
                if (!continueAnimation)
                {
                    break;
                }

                yield return new WaitForSeconds(oneStepCountingDuration);
            }

            SetCurrentValue(finalValue);
        }

        private bool DoStep()
        {
            var continueAnimation = true;

            // The increment grows with the square of the step: 0, 25, 100, 225 and so on. For a
            // rise from 100 to 300, the label shows 100, 125 and 225; then 450 is clamped to 300
            // and counting stops.
            currentValue += (int)Math.Round(currentStep * currentStep * amountCoefficient);
            currentStep++;

            if (currentValue >= finalValue)
            {
                currentValue = finalValue;
                continueAnimation = false;
            }

            SetCurrentValue(currentValue);
            AnimateCurrentValue(oneStepCountingDuration);

            return continueAnimation;
        }

        private void AnimateCurrentValue(float duration)
        {
            // Completes the previous punch tween first so scales do not stack across steps.
            FinalizeAnimation();
            valueText.transform.DOPunchScale(new Vector3(0.1f, 0.1f), duration, 3);
        }

        private void FinalizeAnimation()
        {
            valueText.transform.DOComplete();
        }

        private void SetCurrentValue(int value)
        {
            currentValue = value;
            var currentValueString = currentValue.ToString();
            valueText.SetLabel(currentValueString);
        }

        public void SetEnableInteraction(bool allowInteraction)
        {
            // The plus button stays disabled for shardWellCounter regardless of allowInteraction.
            plusButton.SetEnabled(allowInteraction && currencyType != ResourceTypes.shardWellCounter);
        }
    }
}
