/*
 * Fills a rune detail view with text labels. Init caches the name, primary, innate, set and
 * secondary-effect labels from child objects, and either InitializeViewData overload then writes
 * one rune into them through a shared update path. The int overload fetches the rune from
 * RuneService first, while the RuneVO overload uses the given object as is. All texts come from
 * RunesHelper, and the set description needs a second lookup of the rune's set by its SetId. Init
 * must run before any other call, since every other method writes through the cached labels.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    using System.Collections.Generic;

    using ElroRia.RiftWorlds.Communication;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
    using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
    using ElroRia.RiftWorlds.UI;

    using UnityEngine;

    public class RuneInfoPanel : BaseUI
    {
        #region Fields

        private BaseLabel runeNameText;

        private BaseLabel primaryEffectText;

        private BaseLabel innateEffectText;

        private BaseLabel[] secondaryEffectTexts;

        private BaseLabel setEffectText;

        #endregion Fields

        #region Public methods

        public void Init()
        {
            this.runeNameText = this.GetUIComponent<BaseLabel>("RuneNameText");
            this.primaryEffectText = this.GetUIComponent<BaseLabel>("PrimaryEffectlText");
            this.innateEffectText = this.GetUIComponent<BaseLabel>("InnateEffectlText");
            this.setEffectText = this.GetUIComponent<BaseLabel>("SetEffectText");

            GameObject secondaryEffectsGO = this.GetGameObject("SecondaryEffects");
            // Collects every BaseLabel under SecondaryEffects, so this array, not the rune,
            // decides how many secondary lines exist. Unity's GetComponentsInChildren without
            // arguments skips inactive objects, so labels that are disabled when Init runs are
            // left out.
            this.secondaryEffectTexts = secondaryEffectsGO.GetComponentsInChildren<BaseLabel>();
        }

        public void CleanContent()
        {
            this.runeNameText.SetLabel(string.Empty);
            this.primaryEffectText.SetLabel(string.Empty);
            this.innateEffectText.SetLabel(string.Empty);
            this.setEffectText.SetLabel(string.Empty);

            for (int i = 0; i < secondaryEffectTexts.Length; i++)
            {
                secondaryEffectTexts[i].SetLabel(string.Empty);
            }
        }

        public void InitializeViewData(int runeId)
        {
            var runeService = ServiceRegistry.Get<RuneService>();
            RuneVO rune = runeService.GetRuneFromId(runeId);
            this.UpdateViewData(rune);
        }

        public void InitializeViewData(RuneVO runeVo)
        {
            this.UpdateViewData(runeVo);
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Name, primary, innate and secondary effects are written from the rune itself. The set is
        /// then resolved through RuneSetConfigurationService, because the rune only carries the
        /// set's id.
        /// </summary>
        private void UpdateViewData(RuneVO rune)
        {
            this.UpdateRuneName(rune);
            this.UpdatePrimaryEffect(rune.PrimaryEffect);
            this.UpdateInnateEffect(rune.InnateEffect);
            this.UpdateSecondaryEffects(rune.SecondaryEffects);

            var runesConfigurationService = ServiceRegistry.Get<RuneSetConfigurationService>();
            RuneSetVO runeSet = runesConfigurationService.GetRuneSetFromId(rune.SetId);
            this.UpdateSetEffectText(runeSet);
        }

        private void UpdateRuneName(RuneVO rune)
        {
            string fullRuneName = RunesHelper.GetFullRuneName(rune);

            this.runeNameText.SetLabel(fullRuneName);
        }

        private void UpdatePrimaryEffect(RuneEffectVO runeEffect)
        {
            string text = RunesHelper.GetRuneEffectText(runeEffect.EffectType, runeEffect.EffectValue);
            this.primaryEffectText.SetLabel(text);
        }

        private void UpdateInnateEffect(RuneEffectVO innateEffect)
        {
            // An innate effect is optional. With null the label is set to empty, so text from a
            // previously shown rune does not remain.
            string textToSet = string.Empty;
            if (innateEffect != null)
            {
                textToSet = RunesHelper.GetRuneEffectText(innateEffect.EffectType, innateEffect.EffectValue);
            }

            this.innateEffectText.SetLabel(textToSet);
        }

        private void UpdateSecondaryEffects(List<RuneEffectVO> runeEffects)
        {
            // Walks the labels, not the effects. With 4 labels and 2 effects, labels 0 and 1 get
            // text and labels 2 and 3 are emptied. With 4 labels, a fifth effect is not shown.
            for (int i = 0; i < secondaryEffectTexts.Length; i++)
            {
                string text = string.Empty;
                if (i < runeEffects.Count)
                {
                    var runeEffect = runeEffects[i];
                    text = RunesHelper.GetRuneEffectText(runeEffect.EffectType, runeEffect.EffectValue);
                }

                this.secondaryEffectTexts[i].SetLabel(text);
            }
        }

        private void UpdateSetEffectText(RuneSetVO runeSet)
        {
            string text = RunesHelper.GetRuneSetEffectDescription(runeSet);
            this.setEffectText.SetLabel(text);
        }

        #endregion Private methods
    }
}
