using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Localization;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.Signals;

namespace ElroRia.RiftWorlds.MetaLoop
{
    /// <summary>
    /// The game's languages and the current one. Starts in the first language of the string table;
    /// SetLanguage switches it and raises RefreshLocalizationSignal so open views redraw their texts.
    /// </summary>
    public class Localization
    {
        public const string StringTablePath = "Localization/Strings";

        private static Localization instance;

        private readonly LocalizationTable table;
        private readonly Dictionary<string, string> languages = new Dictionary<string, string>();
        private string currentLanguage;

        private Localization()
        {
            table = LocalizationTable.Load(StringTablePath);
            foreach (string code in table.LanguageCodes)
            {
                languages[code] = table.GetText(code, LocalizationTable.LanguageNameId) ?? code;
            }
            currentLanguage = DefaultLanguage;
        }

        public static Localization Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Localization();
                }
                return instance;
            }
        }

        /// <summary>
        /// Display name by language code, in the order of the codes: the index of a name in Values
        /// is the index GetLanguageCodeForIndex takes.
        /// </summary>
        public static IReadOnlyDictionary<string, string> Languages
        {
            get { return Instance.languages; }
        }

        private string DefaultLanguage
        {
            get { return table.LanguageCodes.Count > 0 ? table.LanguageCodes[0] : null; }
        }

        /// <summary>
        /// The code of the language at an index of Languages; the first language for an index
        /// outside the list.
        /// </summary>
        public string GetLanguageCodeForIndex(int index)
        {
            if (index < 0 || index >= table.LanguageCodes.Count)
            {
                Log.Warning(LogCategory.UI, "No language at index " + index + ", using " + DefaultLanguage);
                return DefaultLanguage;
            }
            return table.LanguageCodes[index];
        }

        /// <summary>
        /// Switches to a language by code (an unknown code switches to the first language) and
        /// raises RefreshLocalizationSignal.
        /// </summary>
        public void SetLanguage(string languageCode)
        {
            if (languageCode == null || !languages.ContainsKey(languageCode))
            {
                Log.Warning(LogCategory.UI, "Unknown language " + languageCode + ", using " + DefaultLanguage);
                languageCode = DefaultLanguage;
            }

            currentLanguage = languageCode;
            SignalRegistry.Get<RefreshLocalizationSignal>().Dispatch();
        }

        /// <summary>
        /// The text of an id in the current language, else in the first language, else null.
        /// </summary>
        internal string GetText(string id)
        {
            return table.GetText(currentLanguage, id) ?? table.GetText(DefaultLanguage, id);
        }
    }
}
