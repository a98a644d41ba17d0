/*
 * Fills a list with the display names of the localized languages and highlights the one saved in
 * settings. Picking a name turns it into a language code by its position in the list, stores that
 * code in settings and switches Localization to it.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service;
using ElroRia.RiftWorlds.Communication;
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Settings
{
    public class SelectLanguageDialog : PopupWithClose
    {
        private SelectLanguageListController listController;

        private List<string> languages;

        protected override void SetupDialog()
        {
            base.SetupDialog();

            // InitializeViewFromCore uses listController, so it needs this lookup to have run.
            this.listController = GetUIComponent<SelectLanguageListController>("UICanvas/Background/LanguageRect/Controller");
        }

        protected override void InitializeViewFromCore()
        {
            var settingsService = ServiceRegistry.Get<SettingsService>();
            var languages = Localization.Languages.Values;

            // A name's position in this list is later used as its language index, so the list
            // keeps the order of Localization.Languages.Values.
            this.languages = new List<string>(languages);
            listController.ButtonClickCallBack = new GenericAction<string>(OnLanguageButtonClick);
            listController.UpdateData(this.languages);

            var currentLanguage = settingsService.GetLanguageSetting();

            // Languages maps the saved code to its display name, which is then highlighted.
            var languageString = Localization.Languages[currentLanguage];
            listController.SelectItem(languageString);

            SetUserInteractionEnabled(true);
        }

        private void OnLanguageButtonClick(string language)
        {
            listController.SelectItem(language);

            // Example: if the clicked name is third in the list, index 2 is used to look up the
            // code.
            string code = Localization.Instance.GetLanguageCodeForIndex(languages.IndexOf(language));

            var settingsService = ServiceRegistry.Get<SettingsService>();
            // The choice is saved before the active language is switched.
            settingsService.SetLanguageSetting(code);

            Localization.Instance.SetLanguage(code);
        }
    }
}
