using System;
using System.Globalization;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using GameLocalization = ElroRia.RiftWorlds.MetaLoop.Localization;

namespace Core.Localization
{
    /// <summary>
    /// Turns string ids into the current language's texts. An id without a text shows as the id
    /// itself, so plain text passed as an id comes back unchanged.
    /// </summary>
    public static class Localize
    {
        /// <summary>
        /// The text of an id; with arguments, they fill its {0}, {1}, ... placeholders.
        /// </summary>
        public static string Text(string id, params object[] args)
        {
            if (string.IsNullOrEmpty(id))
            {
                return string.Empty;
            }

            string text = GameLocalization.Instance.GetText(id) ?? id;
            if (args == null || args.Length == 0)
            {
                return text;
            }

            try
            {
                return string.Format(CultureInfo.InvariantCulture, text, args);
            }
            catch (FormatException)
            {
                Log.Warning(LogCategory.UI, "The text of " + id + " does not fit its " + args.Length + " arguments: " + text);
                return text;
            }
        }

        /// <summary>
        /// A fraction as a percentage with the given number of decimals: 0.255 with 1 gives "25.5%".
        /// </summary>
        public static string Percentage(double fraction, int decimals = 0)
        {
            return (fraction * 100.0).ToString("F" + Math.Max(decimals, 0), CultureInfo.InvariantCulture) + "%";
        }
    }
}
