using System.Globalization;
using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;
using Core.Localization;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services
{
    /// <summary>
    /// Texts of runes. An effect reads as the string rune_effect_EFFECT with its value as {0}; a set's
    /// name is runeset_name_ID, its bonus runeset_effect_ID with the bonus as {0} and the runes it takes
    /// as {1}; a rune's name is its set's name, its shape (rune_type_SHAPE) and its level.
    /// </summary>
    public static class RunesHelper
    {
        public static string GetRuneEffectValueText(RuneEffects effect, float value)
        {
            string number = value.ToString("0.#", CultureInfo.InvariantCulture);
            return effect.ToString().EndsWith("_PERCENT") || effect == RuneEffects.CRITICAL_CHANCE || effect == RuneEffects.CRITICAL_DAMAGE ? number + "%" : number;
        }

        public static string GetRuneEffectText(RuneEffects effect, float value)
        {
            return Localize.Text("rune_effect_" + effect, GetRuneEffectValueText(effect, value));
        }

        /// <summary>
        /// The effect's short name, without value.
        /// </summary>
        public static string GetRunePrimarySecondaryEffectShortText(RuneEffects effect)
        {
            return Localize.Text("rune_effect_short_" + effect);
        }

        public static string GetRuneSetNameText(int setId)
        {
            return "runeset_name_" + setId;
        }

        public static string GetRuneSetEffectDescription(RuneSetVO set)
        {
            return Localize.Text("runeset_effect_" + set.Id, GetRuneEffectValueText(set.Effect, set.EffectValue), set.RequiredRunes);
        }

        public static string GetShortRuneSetEffectDescription(RuneSetVO set)
        {
            return Localize.Text(GetRuneSetNameText(set.Id)) + ": " + GetRuneEffectText(set.Effect, set.EffectValue);
        }

        public static string GetFullRuneName(RuneVO rune)
        {
            return Localize.Text("rune_fullname", Localize.Text(GetRuneSetNameText(rune.SetId)), Localize.Text("rune_type_" + rune.Type), rune.Level);
        }
    }
}
