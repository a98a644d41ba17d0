/*
 * Runs the settings popup. SetupDialog looks up every child widget by hierarchy path, RegisterCore
 * and RegisterView attach signal and input listeners, and InitializeViewFromCore fetches
 * SettingsService and shows the current music, sound, notification, graphics, version, language
 * and Facebook state. The music, sound effects and notifications rows each pair a slider with a
 * button. Both routes feed one Update...Toggle method, which writes the service only when the
 * value differs and then redraws the slider through UpdateToggle. Most handlers read
 * settingsService, so they depend on InitializeViewFromCore having run first.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Facebook.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.Version.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.RiftWorlds.Assets.Scripts.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Settings
{
    public class SettingsDialog : PopupWithClose
    {
        /// <summary>
        /// Handle sprites that UpdateToggle swaps in, SliderSpriteOn when a setting is enabled and
        /// SliderSpriteOff when it is disabled; both are assigned in the inspector.
        /// </summary>
        [SerializeField] private Sprite SliderSpriteOn;
        [SerializeField] private Sprite SliderSpriteOff;
        
        private BaseButton LanguageButton;
        private BaseButton FacebookConnectButton;
        private BaseButton GraphicsQualityButton;
        private BaseLabel LanguageLabel;
        private BaseLabel FacebookConnectLabel;
        private BaseLabel GraphicsQualityLabel;
        private BaseLabel VersionLabel;
        /// <summary>
        /// These sliders act as two-state switches: only a value of exactly 1 counts as on, and
        /// UpdateToggle snaps them back to 0 or 1.
        /// </summary>
        private Slider MusicToggle;
        private Slider SoundEffectsToggle;
        private Slider NotificationsToggle;
        private Button MusicButton;
        private Button SoundEffectsButton;
        private Button NotificationsButton;
        private BaseButton TermsOfUseButton;
        private BaseButton PrivacyPolicyButton;
        private BaseButton CustomerSupportButton;

        /// <summary>
        /// Assigned in InitializeViewFromCore, not in SetupDialog; every handler that reads or
        /// writes a setting goes through it.
        /// </summary>
        private SettingsService settingsService;

        #region AssetsLoading

        /// <summary>
        /// Resolves each widget by its path under UICanvas/Background, so the paths must match the
        /// prefab hierarchy; RegisterView and the update methods use these fields directly.
        /// </summary>
        protected override void SetupDialog()
        {
            base.SetupDialog();
            
            LanguageButton = GetUIComponent<BaseButton>("UICanvas/Background/Language/LanguageButton");
            FacebookConnectButton = GetUIComponent<BaseButton>("UICanvas/Background/FacebookConnect/FacebookButton");
            GraphicsQualityButton = GetUIComponent<BaseButton>("UICanvas/Background/Quality/QualityButton");
            TermsOfUseButton = GetUIComponent<BaseButton>("UICanvas/Background/TermsOfUse/TermsOfUseButton");
            PrivacyPolicyButton = GetUIComponent<BaseButton>("UICanvas/Background/PrivacyPolicy/PrivacyPolicyButton");
            CustomerSupportButton = GetUIComponent<BaseButton>("UICanvas/Background/CustomerSupport/CustomerSupportlButton");
            
            
            LanguageLabel = GetUIComponent<BaseLabel>("UICanvas/Background/Language/LanguageButton/Text");
            FacebookConnectLabel = GetUIComponent<BaseLabel>("UICanvas/Background/FacebookConnect/FacebookButton/Text");
            GraphicsQualityLabel = GetUIComponent<BaseLabel>("UICanvas/Background/Quality/QualityButton/Text");
            VersionLabel = GetUIComponent<BaseLabel>("UICanvas/Background/VersionLabel");

            MusicToggle = GetUIComponent<Slider>("UICanvas/Background/MusicToggle");
            SoundEffectsToggle = GetUIComponent<Slider>("UICanvas/Background/SoundEffectToggle");
            NotificationsToggle = GetUIComponent<Slider>("UICanvas/Background/NotificationsToggle");

            MusicButton = GetUIComponent<Button>("UICanvas/Background/MusicToggle/Button");
            SoundEffectsButton = GetUIComponent<Button>("UICanvas/Background/SoundEffectToggle/Button");
            NotificationsButton = GetUIComponent<Button>("UICanvas/Background/NotificationsToggle/Button");
        }

        #endregion

        #region Register

        /// <summary>
        /// Subscribes to app-wide signals: a Facebook login triggers a connect request, a completed
        /// connect relabels the Facebook button, and a localization refresh redraws the language
        /// label. UnRegisterCore removes the same method groups.
        /// </summary>
        protected override void RegisterCore()
        {
            base.RegisterCore();

            SignalRegistry.Get<FacebookLoginSuccessfulSignal>().AddListener(OnFacebookLoginSuccessful);
            SignalRegistry.Get<FacebookConnectSuccessfulSignal>().AddListener(UpdateFacebookConnectButton);
            SignalRegistry.Get<RefreshLocalizationSignal>().AddListener(OnLocaUpdate);
        }

        protected override void UnRegisterCore()
        {
            base.UnRegisterCore();

            SignalRegistry.Get<FacebookLoginSuccessfulSignal>().RemoveListener(OnFacebookLoginSuccessful);
            SignalRegistry.Get<FacebookConnectSuccessfulSignal>().RemoveListener(UpdateFacebookConnectButton);
            SignalRegistry.Get<RefreshLocalizationSignal>().RemoveListener(OnLocaUpdate);
        }

        protected override void RegisterView()
        {
            base.RegisterView();
             
            LanguageButton.AddPressedListener(OnLanguageClick);
            FacebookConnectButton.AddPressedListener(OnToggleFacebookConnectClick);
            GraphicsQualityButton.AddPressedListener(OnGraphicsQualityClick);
            TermsOfUseButton.AddPressedListener(OnTermsOfUseClick);
            PrivacyPolicyButton.AddPressedListener(OnPrivacyPolicyClick);
            CustomerSupportButton.AddPressedListener(OnCustomerSupportClick);

            // The slider listeners are lambdas that drop the new value, because the handlers read
            // the slider again themselves. A lambda instance can't be matched later, so
            // UnRegisterView clears these events with RemoveAllListeners instead of
            // RemoveListener.
            MusicToggle.onValueChanged.AddListener((a) => OnMusicToggleChanged());
            MusicButton.onClick.AddListener(OnMusicTogglePressed);
            SoundEffectsToggle.onValueChanged.AddListener((a) => OnSoundEffectsToggleChanged());
            SoundEffectsButton.onClick.AddListener(OnSoundEffectsTogglePressed);
            NotificationsToggle.onValueChanged.AddListener((a) => OnNotificationsToggleChanged());
            NotificationsButton.onClick.AddListener(OnNotificationsTogglePressed);
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            
            LanguageButton.RemovePressedListener(OnLanguageClick);
            FacebookConnectButton.RemovePressedListener(OnToggleFacebookConnectClick);
            GraphicsQualityButton.RemovePressedListener(OnGraphicsQualityClick);
            TermsOfUseButton.RemovePressedListener(OnTermsOfUseClick);
            PrivacyPolicyButton.RemovePressedListener(OnPrivacyPolicyClick);
            CustomerSupportButton.RemovePressedListener(OnCustomerSupportClick);

            MusicToggle.onValueChanged.RemoveAllListeners();
            MusicButton.onClick.RemoveAllListeners();
            SoundEffectsToggle.onValueChanged.RemoveAllListeners();
            SoundEffectsButton.onClick.RemoveAllListeners();
            NotificationsToggle.onValueChanged.RemoveAllListeners();
            NotificationsButton.onClick.RemoveAllListeners();
        }

        #endregion

        #region show/close
        /// <summary>
        /// Fills the dialog from stored settings before interaction is enabled. Music goes straight
        /// to UpdateToggle, while sound effects and notifications go through their Update methods,
        /// which compare with the service first; the values come from the service, so nothing is
        /// written back here.
        /// </summary>
        protected override void InitializeViewFromCore()
        {
            settingsService = ServiceRegistry.Get<SettingsService>();
                
            UpdateToggle(MusicToggle, settingsService.GetMusicSetting());
            UpdateSoundEffectsToggle(settingsService.GetSoundEffectsSetting());
            UpdateNotificationsToggle(settingsService.GetNotificationsSetting());

            GraphicsQualityLabel.SetLabel(QualitySettingToString(settingsService.GetGraphicsQualitySetting()));
            
            var version = ModelRegistry.Get<VersionInfoModel>().VersionName;
            // The build text is read from the Configuration/build text asset and trimmed so
            // surrounding whitespace does not reach the label; the label shows the version name, a
            // spaced colon, then this build text.
            var build = ResourceManager.Get<TextAsset>("Configuration/build").text.Trim();

            VersionLabel.SetLabel(version + " : " + build);

            // These are the same methods the signal listeners call; running them once here makes
            // the labels correct on first show.
            OnLocaUpdate();
            UpdateFacebookConnectButton();

            SetUserInteractionEnabled(true);
        }

        #endregion

        #region Events

        /// <summary>
        /// Shows the current language by looking up the language setting key in
        /// Localization.Languages; it needs settingsService to be assigned already.
        /// </summary>
        private void OnLocaUpdate()
        {
            LanguageLabel.SetLabel(Localization.Languages[settingsService.GetLanguageSetting()]);
        }

        private void OnLanguageClick()
        {
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>()
                .Dispatch(PopupNames.LanguagePopup, null);
        }
        
        /// <summary>
        /// Starts a Facebook login. When the login succeeds, OnFacebookLoginSuccessful asks for a
        /// connect, and a successful connect relabels the button.
        /// </summary>
        private void OnToggleFacebookConnectClick()
        {
            SignalRegistry.Get<FacebookLoginSignal>().Dispatch();
        }

        private void OnGraphicsQualityClick()
        {
        }

        /// <summary>
        /// Handles a message box answer, and only Ok changes anything: it flips graphics quality
        /// between High and Low and relabels the button. Any current value other than High becomes
        /// High; every other result leaves the setting as it is.
        /// </summary>
        private void OnMessageBoxResult(MessageBoxResultContext messageBoxResultContext)
        {
            if (MessageBoxResultActionTypes.Ok == messageBoxResultContext.ResultActionType)
            {
                var currentQualtiy = settingsService.GetGraphicsQualitySetting();
                settingsService.SetGraphicsQualitySetting(currentQualtiy == GraphicsQualitySettings.High
                    ? GraphicsQualitySettings.Low
                    : GraphicsQualitySettings.High);
                GraphicsQualityLabel.SetLabel(QualitySettingToString(settingsService.GetGraphicsQualitySetting()));
            }
        }

        /// <summary>
        /// The legal and support pages are fixed addresses with the code from GetLanguageShortCut
        /// added; the privacy policy reuses the terms page with a privacy anchor.
        /// </summary>
        private void OnTermsOfUseClick()
        {
            OpenURL("https://www.publisher.example/terms_" + GetLanguageShortCut() + "/");
        }

        private void OnPrivacyPolicyClick()
        {
            OpenURL("https://www.publisher.example/terms_" + GetLanguageShortCut() + "/#privacy");
        }

        private void OnCustomerSupportClick()
        {
            OpenURL("https://support.publisher.example/?lang=" + GetLanguageShortCut() + "&g=33");
        }
        
        /// <summary>
        /// Runs when the slider value changes, whether by drag or by code. Only exactly 1.0 means
        /// on, so a slider dragged to 0.6 turns music off and UpdateToggle snaps it to 0. The
        /// switch sound plays on every change.
        /// </summary>
        private void OnMusicToggleChanged()
        {
            UIAudioManager.Instance.PlaySound(UISounds.Switch);
            UpdateMusicToggle(MusicToggle.value == 1.0f);
        }
        
        /// <summary>
        /// The button flips the stored setting rather than reading the slider. Setting the slider
        /// value in UpdateToggle raises onValueChanged when the value actually moves, so a press
        /// also reaches OnMusicToggleChanged, which plays the switch sound and finds the setting
        /// already matching.
        /// </summary>
        private void OnMusicTogglePressed()
        {
            UpdateMusicToggle(!settingsService.GetMusicSetting());
        }
        
        /// <summary>
        /// Single path for music changes: it writes the service only when the requested state
        /// differs from the stored one, then always redraws the slider, so the view matches even
        /// when nothing was written.
        /// </summary>
        private void UpdateMusicToggle(bool enabled)
        {
            if (settingsService.GetMusicSetting() != enabled)
                settingsService.SetMusicSetting(enabled);
            UpdateToggle(MusicToggle, enabled);
        }
        
        private void OnSoundEffectsToggleChanged()
        {
            UIAudioManager.Instance.PlaySound(UISounds.Switch);
            UpdateSoundEffectsToggle(SoundEffectsToggle.value == 1.0f);
        }
        
        private void OnSoundEffectsTogglePressed()
        {
            UpdateSoundEffectsToggle(!settingsService.GetSoundEffectsSetting());
        }
        
        /// <summary>
        /// Same guard-then-redraw pattern as UpdateMusicToggle, here for the sound effects setting.
        /// </summary>
        private void UpdateSoundEffectsToggle(bool enabled)
        {
            if (settingsService.GetSoundEffectsSetting() != enabled)
                settingsService.SetSoundEffectsSetting(enabled);
            UpdateToggle(SoundEffectsToggle, enabled);
        }
        
        private void OnNotificationsToggleChanged()
        {
            UIAudioManager.Instance.PlaySound(UISounds.Switch);
            UpdateNotificationsToggle(NotificationsToggle.value == 1.0f);
        }
        
        private void OnNotificationsTogglePressed()
        {
            UpdateNotificationsToggle(!settingsService.GetNotificationsSetting());
        }
        
        /// <summary>
        /// Same guard-then-redraw pattern, here for the notifications setting.
        /// </summary>
        private void UpdateNotificationsToggle(bool enabled)
        {
            if (settingsService.GetNotificationsSetting() != enabled)
                settingsService.SetNotificationsSetting(enabled);
            UpdateToggle(NotificationsToggle, enabled);
        }

        #endregion
        
        #region helpers

        /// <summary>
        /// Maps the quality to a label key: High gives the high key and every other value gives the
        /// low key.
        /// </summary>
        private string QualitySettingToString(GraphicsQualitySettings quality)
        {
            return quality == GraphicsQualitySettings.High ? "settings_graphics_quality_high" : "settings_graphics_quality_low";
        }

        /// <summary>
        /// Maps the stored language key to a two-letter code for the web links: exactly pl_PL gives
        /// pl, and any other key gives en.
        /// </summary>
        private string GetLanguageShortCut()
        {
            string userLanguageKey = settingsService.GetLanguageSetting();
            var languageShortCut = "";

            switch (userLanguageKey)
            {
                case "pl_PL":
                {
                    languageShortCut = "pl";
                    break;
                }
                default:
                {
                    languageShortCut = "en";
                    break;
                }
            }

            return languageShortCut;
        }

        private void OpenURL(string url)
        {
            Application.OpenURL(url);
        }
        
        /// <summary>
        /// Redraws a slider switch from a boolean. It finds the handle image and the LabelOn and
        /// LabelOff labels by child path, sets the value to 1 or 0, then swaps the sprite and
        /// colours so the active side's label is white and the other is grey. Setting value here
        /// can raise onValueChanged, so the Update methods guard their writes.
        /// </summary>
        private void UpdateToggle(Slider toggle, bool currentSetting)
        {
            Image handleImage = toggle.transform.Find("Handle Slide Area/Handle")
                .GetComponent<Image>();
            BaseLabel labelOn = toggle.transform.Find("LabelOn")
                .GetComponent<BaseLabel>();
            BaseLabel labelOff = toggle.transform.Find("LabelOff")
                .GetComponent<BaseLabel>();

            toggle.value = currentSetting ? 1 : 0;
            if (currentSetting)
            {
                handleImage.sprite = SliderSpriteOn;
                labelOn.SetColor(Color.white);
                labelOff.SetColor(Color.grey);
            }
            else
            {
                handleImage.sprite = SliderSpriteOff;
                labelOn.SetColor(Color.grey);
                labelOff.SetColor(Color.white);
            }
        }

        #endregion


        
        /// <summary>
        /// Turns a finished Facebook login into a connect request.
        /// </summary>
        private void OnFacebookLoginSuccessful()
        {
            SignalRegistry.Get<FacebookConnectSignal>().Dispatch();
        }
        
        /// <summary>
        /// Labels the button as connected when the account's auth service is Facebook and with the
        /// connect prompt key otherwise; it runs on show and after each successful connect.
        /// </summary>
        private void UpdateFacebookConnectButton()
        {
            AccountModel accountModel = ModelRegistry.Get<AccountModel>();

            if (accountModel.AccountVO.AuthServiceType == AuthServiceTypes.Facebook)
            {
                FacebookConnectLabel.SetLabel("settings_button_facebook_connected");
            }
            else
            {
                FacebookConnectLabel.SetLabel("settings_button_facebook_connect");
            }
        }
    }
}
