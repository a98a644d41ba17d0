using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Localization
{
    /// <summary>
    /// The game's strings, read from one tab-separated text asset: a header row "id" followed by the
    /// language codes, then one row per string id with its text in each language. The row
    /// <see cref="LanguageNameId"/> holds each language's display name. "\n" in a text stands for a
    /// line break; empty lines and lines starting with '#' are skipped. An empty cell means the text
    /// is missing in that language.
    /// </summary>
    public class LocalizationTable
    {
        public const string LanguageNameId = "language_name";

        private readonly List<string> languageCodes = new List<string>();
        private readonly Dictionary<string, string[]> texts = new Dictionary<string, string[]>();

        private LocalizationTable()
        {
        }

        /// <summary>
        /// The language codes in the order of the file's columns.
        /// </summary>
        public IList<string> LanguageCodes
        {
            get { return languageCodes.AsReadOnly(); }
        }

        /// <summary>
        /// Reads the table from the text asset at a Resources path. A missing asset gives a table
        /// with no languages and no strings.
        /// </summary>
        public static LocalizationTable Load(string resourcePath)
        {
            LocalizationTable table = new LocalizationTable();
            TextAsset asset = Resources.Load<TextAsset>(resourcePath);
            if (asset == null)
            {
                Log.Error(LogCategory.RESOURCES, "No localization table at " + resourcePath);
                return table;
            }

            table.Parse(asset.text);
            return table;
        }

        /// <summary>
        /// The text of an id in a language, or null when the id is unknown or has no text there.
        /// </summary>
        public string GetText(string languageCode, string id)
        {
            int column = languageCodes.IndexOf(languageCode);
            string[] row;
            if (column < 0 || id == null || !texts.TryGetValue(id, out row) || column >= row.Length)
            {
                return null;
            }

            string text = row[column];
            return text.Length > 0 ? text : null;
        }

        private void Parse(string content)
        {
            string[] lines = content.Split('\n');
            bool headerRead = false;
            foreach (string rawLine in lines)
            {
                string line = rawLine.TrimEnd('\r');
                if (line.Trim().Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }

                string[] cells = line.Split('\t');
                if (!headerRead)
                {
                    for (int i = 1; i < cells.Length; i++)
                    {
                        languageCodes.Add(cells[i].Trim());
                    }
                    headerRead = true;
                    continue;
                }

                string id = cells[0].Trim();
                string[] row = new string[languageCodes.Count];
                for (int i = 0; i < row.Length; i++)
                {
                    row[i] = i + 1 < cells.Length ? cells[i + 1].Replace("\\n", "\n") : string.Empty;
                }

                if (texts.ContainsKey(id))
                {
                    Log.Warning(LogCategory.RESOURCES, "Localization id listed twice, the later row is used: " + id);
                }
                texts[id] = row;
            }
        }
    }
}
