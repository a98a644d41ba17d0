/*
 * Shows a one-line summary of the rune set effects that a hero has active. The text is built from
 * the rune service's list of active set ids and each set's short description. The hosting dialog
 * passes the hero in through SetHero. While the panel is enabled, it also listens for rune equip
 * and unequip responses and rebuilds the text for the last hero it was given, so the summary
 * follows equipment changes without the dialog asking.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl
{

    using Communication;
    using Communication.Helpers;
    using RiftWorldsClient.RuneSystem.Service;
    using Runes;
    using UnityEngine;

    public class ActiveRuneSetEffectsPanel : BaseUI, IHeroProcessor
    {
        private BaseLabel setEffectLabel;
        private GameObject setEffectContainer;
        /// <summary>
        /// Last hero passed to SetHero; UpdateView and both signal handlers reuse it to rebuild the
        /// text.
        /// </summary>
        private HeroVO currentHero;

        protected override void Awake()
        {
            base.Awake();
            setEffectLabel = GetUIComponent<BaseLabel>("SetEffectContainer/SetEffectLabel");
            setEffectContainer = GetGameObject("SetEffectContainer");
        }

        private void OnEnable()
        {
            // Handlers are added only while the panel is enabled, so a disabled panel does not
            // rebuild its text, and OnDisable removes the same two handlers so each enable is
            // paired with one removal.
            SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().AddListener(OnRuneEquippedSuccess);
            SignalRegistry<RuneVO>.Get<RuneUnequipResponseSignal>().AddListener(OnRuneUnequippedSuccess);
        }

        protected override void OnDisable()
        {
            SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().RemoveListener(OnRuneEquippedSuccess);
            SignalRegistry<RuneVO>.Get<RuneUnequipResponseSignal>().RemoveListener(OnRuneUnequippedSuccess);
        }

        public void UpdateView()
        {
            SetHero(currentHero);
        }

        public void SetHero(HeroVO hero)
        {
            currentHero = hero;
            var runeSetConfigurationService = ServiceRegistry.Get<RuneSetConfigurationService>();
            var runeService = ServiceRegistry.Get<RuneService>();

            InternalList<int> activeRuneSetIds = runeService.GetActiveEquipedRunesSets(hero);

            // The container is hidden when no set is active, so an empty label is never shown on
            // its own.
            setEffectContainer.gameObject.SetActive(activeRuneSetIds.Count != 0);

            var currentIndex = 0;
            string text = string.Empty;
            for (int i = 0; i < activeRuneSetIds.Count; i++)
            {
                var runeset = runeSetConfigurationService.GetRuneSetFromId(activeRuneSetIds[i]);
                // Descriptions are joined by tabs with nothing before the first one: with two
                // active sets the text is the first description, one tab, then the second
                // description.
                if (currentIndex > 0)
                {
                    text += "\t";
                }
                text += RunesHelper.GetShortRuneSetEffectDescription(runeset);
                currentIndex++;
            }

            setEffectLabel.SetLabel(text);
        }

        private void OnRuneUnequippedSuccess(RuneVO rune)
        {
            UpdateView();
        }

        private void OnRuneEquippedSuccess(RuneVO rune)
        {
            UpdateView();
        }
    }
}
