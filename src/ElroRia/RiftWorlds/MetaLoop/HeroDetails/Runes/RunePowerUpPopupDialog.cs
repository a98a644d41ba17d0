/*
 * Shows a rune's power-up popup and runs one power-up attempt at a time, paid either with the
 * soft-currency cost or with the hard-currency cost used for a guaranteed attempt. On open it
 * loads the rune named by the RuneOperationContext and fills in the costs, the primary effect's
 * current and forecast value, the secondary effects and a forecast note, then punch-scales the
 * background before enabling input. A button press checks max level and affordability, starts the
 * FinalizePowerup coroutine and dispatches the request signal. The response listener only sets the
 * shared fields isResultAvailable, isSuccessResult and currentRune. The coroutine polls those
 * fields, plays the result animation, refreshes the view and fires the context's finish callback.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;
using Core.Localization;
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Helper;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;
using Resources = ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;          

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    /// <summary>
    /// Serialized fields are assigned in the inspector, while the two power-up buttons, their cost
    /// labels and the three transforms are found by hierarchy path in SetupDialog.
    /// </summary>
    public class RunePowerUpPopupDialog : BasePopup
    {
        [SerializeField] private BaseButton closePopupButton;
        [SerializeField] private RuneStarLevelComponent runeStarLevelComponent;
        [SerializeField] private BaseLabel runeNameText;
        [SerializeField] private BaseLabel effectUpdatesListText;
        [SerializeField] private BaseLabel forecastText;
        [SerializeField] private Animator successAnimator;
        [SerializeField] private Animator failAnimator;
        [SerializeField] private GameObject anticipateLoop;
        [SerializeField] private GameObject successEffect;
        [SerializeField] private GameObject failEffect;
        private BaseButton scPowerUpButton;
        private BaseLabel scCostText;
        private BaseButton hcPowerUpButton;
        private BaseLabel hcCostText;
        private Transform background;
        private Transform maxLevelInfo;
        private Transform effectDisplayContainer;
        /// <summary>
        /// Only OnRunePowerUppedSuccess sets this true; RequestRunePowerup clears it before each
        /// dispatch so FinalizePowerup waits for the new response rather than an earlier one.
        /// </summary>
        private bool isResultAvailable = false;
        /// <summary>
        /// FinalizePowerup reads this only once isResultAvailable is true, so it holds the outcome
        /// of the latest response.
        /// </summary>
        private bool isSuccessResult = false;
        /// <summary>
        /// Replaced by the rune carried in each response, so later cost, max-level and forecast
        /// lookups use the post-attempt state.
        /// </summary>
        private RuneVO currentRune;
        /// <summary>
        /// Stored on open; FinalizePowerup fires its OnPowerUpActionFinished at the end of every
        /// attempt.
        /// </summary>
        private RuneOperationContext context;

        protected override void SetupDialog()
        {
            base.SetupDialog();
            background = GetUIComponent<Transform>("UICanvas/Background");
            maxLevelInfo = GetUIComponent<Transform>("UICanvas/Background/MaxlevelText");
            effectDisplayContainer = GetUIComponent<Transform>("UICanvas/Background/EffectDisplayContainer");

            scPowerUpButton = GetUIComponent<BaseButton>("UICanvas/Background/SCButtonContainer/SCPowerupButton");
            // The cost labels sit under their buttons, and UpdateFullPowerupInfo shows or hides
            // each button's parent container rather than the button itself.
            scCostText = GetUIComponent<BaseLabel>("UICanvas/Background/SCButtonContainer/SCPowerupButton/SCCostText");
            hcPowerUpButton = GetUIComponent<BaseButton>("UICanvas/Background/HCButtonContainer/HCPowerupButton");
            hcCostText = GetUIComponent<BaseLabel>("UICanvas/Background/HCButtonContainer/HCPowerupButton/HCCostText");
        }
        
        protected override void RegisterCore()
        {
            // Listeners added here are removed with the same delegates in UnRegisterCore; the
            // response handler only stores the result and the coroutine acts on it.
            SignalRegistry<bool,RuneVO>.Get<RunePowerupResponseSignal>().AddListener(OnRunePowerUppedSuccess);
            // Any message box answered with OK closes this popup; other answers are ignored.
            SignalRegistry<MessageBoxResultActionTypes>.Get<MessageBoxResultActionSignal>().AddListener(OnMessageBoxResultType);
        }

        protected override void UnRegisterCore()
        {
            SignalRegistry<bool, RuneVO>.Get<RunePowerupResponseSignal>().RemoveListener(OnRunePowerUppedSuccess);
            SignalRegistry<MessageBoxResultActionTypes>.Get<MessageBoxResultActionSignal>().RemoveListener(OnMessageBoxResultType);
        }
        
        protected override void RegisterView()
        {
            closePopupButton.AddPressedListener(OnClosePressed);
            scPowerUpButton.AddPressedListener(OnSCPowerUpPressed);
            hcPowerUpButton.AddPressedListener(OnHCPowerUpPressed);
        }

        protected override void UnRegisterView()
        {
            hcPowerUpButton.RemovePressedListener(OnHCPowerUpPressed);
            scPowerUpButton.RemovePressedListener(OnSCPowerUpPressed);
            closePopupButton.RemovePressedListener(OnClosePressed);
        }

        protected override void InitializeViewFromCore()
        {
            // RuneId selects the rune shown; HeroId is read again later and sent with the power-up
            // request.
            context = GetContext<RuneOperationContext>();
            RuneVO runeVo = ServiceRegistry.Get<RuneService>().GetRuneFromId(context.RuneId);
            currentRune = runeVo;
            
            UpdateFullPowerupInfo(currentRune);
            // The result and anticipation objects all start hidden; only ShowAnticipateAnimation
            // and StartResultAnimation turn them on during an attempt.
            successAnimator.gameObject.SetActive(false);
            failAnimator.gameObject.SetActive(false);
            anticipateLoop.SetActive(false);
            successEffect.SetActive(false);
            failEffect.SetActive(false);
            // Input stays off until the MoveIn punch tween completes.
            SetUserInteractionEnabled(false);
            MoveIn();
        }

        private void UpdateFullPowerupInfo(RuneVO rune)
        {
            // At max level only the max-level text, name and stars show; the effect container and
            // both button containers are hidden and no cost or forecast is computed.
            bool canUpgradeRune = ServiceRegistry.Get<RunesConfigurationService>().CanRuneBePoweredUp(rune);
            runeStarLevelComponent.UpdateRuneData(rune);
            UpdateRuneName(rune);
            maxLevelInfo.gameObject.SetActive(!canUpgradeRune);
            effectDisplayContainer.gameObject.SetActive(canUpgradeRune);
            scPowerUpButton.transform.parent.gameObject.SetActive(canUpgradeRune);
            hcPowerUpButton.transform.parent.gameObject.SetActive(canUpgradeRune);

            if (canUpgradeRune)
            {
                // The soft-currency label shows the normal cost, the hard-currency label the cost
                // for the guaranteed attempt.
                CostVO scPowerUpCost = ServiceRegistry.Get<RunesConfigurationService>().GetRunePowerUpCost(rune);
                scCostText.SetLabel(GameDataStringsHelper.GetCostString(scPowerUpCost));
                
                CostVO hardCurrencyPowerUpCost = ServiceRegistry.Get<RunesConfigurationService>().GetRunePowerUpCostForGuaranteedChance(rune);
                hcCostText.SetLabel(GameDataStringsHelper.GetCostString(hardCurrencyPowerUpCost));

                // The forecast carries the rune as it would be after a power-up; only its primary
                // effect is used here, while the secondary list comes from the current rune.
                RuneUpgradeForecastVO powerupForecastResult = ServiceRegistry.Get<RuneService>().GetRunePowerUpForecast(rune);
                RuneVO runeUpdatedInfo = powerupForecastResult.Rune;
             
                UpdateEffects(rune.PrimaryEffect, runeUpdatedInfo.PrimaryEffect, rune.SecondaryEffects);
                UpdateForecastText(powerupForecastResult.SecondaryEffect);
            }
        }

        private void UpdateRuneName(RuneVO rune)
        {
            string runeName = RunesHelper.GetFullRuneName(rune);
            this.runeNameText.SetLabel(runeName);
        }

        private void UpdateEffects(RuneEffectVO origPrimaryEffect, RuneEffectVO forecastPrimaryEffect, List<RuneEffectVO> secondaryEffects)
        {
            StringBuilder effectsBuilder = new StringBuilder();
            string origPrimaryEffectValueText =  RunesHelper.GetRuneEffectValueText(origPrimaryEffect.EffectType, origPrimaryEffect.EffectValue);
            string forecastPrimaryEffectValueText = RunesHelper.GetRuneEffectValueText(forecastPrimaryEffect.EffectType, forecastPrimaryEffect.EffectValue);
            
            // Builds a single line: effect label, current value, sprite glyph 1, forecast value,
            // each in its own colour; with label "X" and values "10" and "12" it reads "X   10
            // <sprite=1>  12" inside colour tags.
            effectsBuilder.AppendFormat("{0}   {1} <sprite=1>  {2}",
                RichTextPurfler.Colorize("E9CE98",
                    RunesHelper.GetRunePrimarySecondaryEffectShortText(origPrimaryEffect.EffectType)),
                RichTextPurfler.Colorize("FFFCF6", origPrimaryEffectValueText),
                RichTextPurfler.Colorize("00FF0C", forecastPrimaryEffectValueText));

            // Each secondary effect gets its own line with only its current value and no forecast;
            // an empty list leaves just the primary line.
            for (int index = 0; index < secondaryEffects.Count; index++)
            {
                effectsBuilder.Append("\n");
                effectsBuilder.Append(RichTextPurfler.Colorize("E9CE98", 
                    CreateEffectText(secondaryEffects[index].EffectType, secondaryEffects[index].EffectValue)));
            }

            effectUpdatesListText.SetLabel(effectsBuilder.ToString());
        }

        private void UpdateForecastText(RuneUpgradeForecastSecondaryEffect forecastEffect)
        {
            // Any forecast value other than the two handled cases leaves the label empty, clearing
            // a note left from an earlier refresh.
            string forecastEffectText = string.Empty;

            switch (forecastEffect)
            {
                case RuneUpgradeForecastSecondaryEffect.NEW_SECONDARY:
                    forecastEffectText = Localize.Text("runes_powerup_forecast_neweffectaquired");
                    break;
                case RuneUpgradeForecastSecondaryEffect.UPDATE_EXISTING:
                    forecastEffectText = Localize.Text("runes_powerup_forecast_effectupdated");
                    break;                                
                default:
                    break;
            }
            
            forecastText.SetLabel(forecastEffectText);
        }

        private string CreateEffectText(RuneEffects effectType, float value)
        {
            return RunesHelper.GetRuneEffectText(effectType, value);
        }

        private void MoveIn()
        {
            // DOComplete finishes any running tween on the background first, so a new punch starts
            // from the resting scale instead of stacking on a half-finished one.
            background.DOComplete();
            // Punch of 0.1 on x and y over 0.4 s with 3 vibrations; input returns only when it
            // completes.
            background.DOPunchScale(new Vector3(0.1f, 0.1f, 0), 0.4f, 3).OnComplete(() => { SetUserInteractionEnabled(true); });
        }

        private void OnClosePressed()
        {
            Close();
        }

        private void OnSCPowerUpPressed()
        {
            // Checked again at press time because currentRune may have reached max level after an
            // earlier attempt; in that case the popup closes and the max-level popup opens
            // instead.
            bool canUpgradeRune = CanUpgradeRune(currentRune);

            if (!canUpgradeRune)
            {
                ShowRuneMaxLevelPopup();
                return;
            }
            
            CostVO powerUpCost = ServiceRegistry.Get<RunesConfigurationService>().GetRunePowerUpCost(currentRune);
            bool canAffordPowerUp = CanAffordPowerup(powerUpCost);

            if (canAffordPowerUp)
            {
                SendPowerUpRequest(false, "OnSCPowerUpPressed");
            }
            else
            {
                // Without enough soft currency no request is sent; the not-enough-currency signal
                // is dispatched instead.
                SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>()
                    .Dispatch(ResourceTypes.SoftCurrency, ShopSources.PaySpin42);
            }
        }

        private void OnHCPowerUpPressed()
        {
            bool canUpgradeRune = CanUpgradeRune(currentRune);

            if (!canUpgradeRune)
            {
                ShowRuneMaxLevelPopup();
                return;
            }
            
            CostVO hardCurrencyPowerUpCost = ServiceRegistry.Get<RunesConfigurationService>().GetRunePowerUpCostForGuaranteedChance(currentRune);
            // The same affordability check as CanAffordPowerup, called directly with the
            // guaranteed cost.
            bool canAfford = ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(hardCurrencyPowerUpCost);

            if (canAfford)
            {
                SendPowerUpRequest(true, "OnHCPowerUpPressed");
            }
            else
            {
                // Without enough hard currency no request is sent; the not-enough-currency signal
                // names hard currency.
                SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>()
                    .Dispatch(ResourceTypes.HardCurrency, ShopSources.PaySpin42);
            }
        }

        private bool CanUpgradeRune(RuneVO rune)
        {
            return ServiceRegistry.Get<RunesConfigurationService>().CanRuneBePoweredUp(rune);
        }

        private void ShowRuneMaxLevelPopup()
        {
            Close();        
            // This local shadows the field and is read again after Close; it is passed unchanged
            // to the RuneMaxlevel popup.
            RuneOperationContext context = GetContext<RuneOperationContext>();
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>()
                .Dispatch(PopupNames.RuneMaxlevel, context);
        }
        
        private bool CanAffordPowerup(CostVO powerUpCost)
        {
            return ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(powerUpCost);
        }
        
        private void SendPowerUpRequest(bool isGuaranteed, string operationName)
        {
            Log.Info(LogCategory.UI, $"{operationName}, type={this.currentRune.Type}, id={this.currentRune.RuneId}");
            // StartCoroutine runs FinalizePowerup up to its first yield right away, showing the
            // anticipation loop; RequestRunePowerup then clears the flag before dispatching, so
            // even a response raised during the dispatch is seen by the coroutine's poll.
            StartCoroutine(FinalizePowerup(isGuaranteed));
            RequestRunePowerup(isGuaranteed);
        }
        
        private void RequestRunePowerup(bool isGuaranteed)
        {
            SetUserInteractionEnabled(false);
            RuneOperationContext context = GetContext<RuneOperationContext>();
            isResultAvailable = false;
            // The request carries the rune id, the hero id from the context and whether the
            // attempt is guaranteed.
            SignalRegistry<int, long, bool>.Get<RunePowerupRequestSignal>().Dispatch(currentRune.RuneId, context.HeroId, isGuaranteed);
        }

        private IEnumerator FinalizePowerup(bool isGuaranteed)
        {
            Log.Info(LogCategory.UI, "FinalizePowerup, wait...");
            // Normal attempt: at least 2.0 s of anticipation, 2.0 s of result animation, 0.7 s
            // before input returns, so at least 4.7 s in all; a guaranteed attempt uses 0, 1.0 and
            // 0.5 s, at least 1.5 s, and plays no anticipation sound.
            float wait1 = 2.0f;
            float wait2 = 2.0f;
            float wait3 = 0.7f;

            if (isGuaranteed)
            {
                wait1 = 0.0f;
                wait2 = 1.0f;
                wait3 = 0.5f;
            }
            ShowAnticipateAnimation(true);
            if (!isGuaranteed)
            {
                UIAudioManager.Instance.PlaySound(UISounds.RuneUpgradeAnticipation);
            }
            yield return new WaitForSeconds(wait1);

            // Polls every 0.5 s with no timeout, so a response can add up to 0.5 s beyond its
            // arrival, and input stays disabled until one arrives.
            while (!isResultAvailable)
            {
                yield return new WaitForSeconds(0.5f);    
            }

            ShowAnticipateAnimation(false);
            StartResultAnimation(isSuccessResult);
            UIAudioManager.Instance.PlaySound(isSuccessResult ? UISounds.RuneUpgradeSuccess : UISounds.RuneUpgradeFailed);
            yield return new WaitForSeconds(wait2);
            // The same flag picks the objects to hide, so the pair shown by StartResultAnimation
            // is the pair hidden here.
            CleanupResultAnimation(isSuccessResult);
            
            Log.Info(LogCategory.UI, $"FinalizePowerup, success={this.isSuccessResult}");
            // currentRune is now the rune from the response, so a success shows the new level,
            // costs and forecast, and reaching max level hides the buttons.
            UpdateFullPowerupInfo(currentRune);
            
            if (isSuccessResult)
            {
                // Only a success shakes the star display, by 10 degrees on z over 0.65 s.
                runeStarLevelComponent.transform.DOPunchRotation(new Vector3(0, 0, 10),0.65f, 10, 90);
            }
            
            yield return new WaitForSeconds(wait3);
            SetUserInteractionEnabled(true);

            // Fired after input is enabled again; the callback is optional, hence the null check.
            if (context.OnPowerUpActionFinished != null)
            {
                context.OnPowerUpActionFinished.Fire();
            }
        }

        private void ShowAnticipateAnimation(bool enable)
        {
            anticipateLoop.SetActive(enable);
        }
        
        private void StartResultAnimation(bool isSuccess)
        {
            // Both animators are started with the same trigger name, so both controllers need a
            // trigger called RunAnimation.
            Animator runAnimation = isSuccess ? successAnimator : failAnimator;
            runAnimation.gameObject.SetActive(true);
            runAnimation.SetTrigger("RunAnimation");
            GameObject runEffect = isSuccess ? successEffect : failEffect;
            runEffect.SetActive(true);
        }
        
        private void CleanupResultAnimation(bool isSuccess)
        {
            Animator runAnimation = isSuccess ? successAnimator : failAnimator;
            runAnimation.gameObject.SetActive(false);
            GameObject runEffect = isSuccess ? successEffect : failEffect;
            runEffect.SetActive(false);
        }
        
        /// <summary>
        /// Handles both outcomes: a failed power-up still marks the result available and still
        /// replaces currentRune.
        /// </summary>
        private void OnRunePowerUppedSuccess(bool isSuccess, RuneVO runePowerUpped)
        {
            Log.Info(LogCategory.UI, $"Powerup dialog: OnRunePowerUppedSuccess={isSuccess}, id={runePowerUpped.RuneId}, type={runePowerUpped.Type}");
            isResultAvailable = true;
            isSuccessResult = isSuccess;
            currentRune = runePowerUpped;
        }
        
        private void OnMessageBoxResultType(MessageBoxResultActionTypes result)
        {
            if (result == MessageBoxResultActionTypes.BOX_OK)
            {
                Close();
            }
        }
    }
}
