/*
 * Builds a sidebar with one row per hero configuration that has a prefab path. It filters the rows
 * by a name substring as the user types and relays a row's selection through the static
 * OnHeroSelected event, which the controller and the skill panel both handle. The toggle button
 * slides the panel off the left edge and back with a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Helpers.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts
{
    public class SkillEditorHeroSelectionPanel : MonoBehaviour
    {
        #region internals

        [SerializeField] private SkillEditorHeroEntry heroEntryPrefab;
        [SerializeField] private InputField txtHeroName;
        [SerializeField] private RectTransform listContainer;
        [SerializeField] private Button btnPanelToggle;

        /// <summary>
        /// Holds every created row, including those hidden by the filter, so a later filter can
        /// show them again.
        /// </summary>
        private List<SkillEditorHeroEntry> heroEntries;
        private RectTransform rectTransform;
        /// <summary>
        /// Flipped before each slide; PerformToggle computes its target from it.
        /// </summary>
        private bool isVisible;
        [SerializeField]
        private float toggleSpeed = 250;

        #endregion

        #region events

        public static event Action<HeroConfigurationVO> OnHeroSelected;

        #endregion

        #region Setup

        // Use this for initialization
        void Start()
        {
            rectTransform = GetComponent<RectTransform>();
            isVisible = true;
            btnPanelToggle.onClick.AddListener(TogglePanel);

            listContainer.DestroyChildren();
            heroEntries = new List<SkillEditorHeroEntry>();
            List<HeroConfigurationVO> configurations = ServiceRegistry.Get<HeroConfigurationService>().GetAllConfigurations();
            for (int i = 0; i < configurations.Count; i++)
            {
                HeroConfigurationVO configuration = configurations[i];
                // Configurations whose prefab path is null or empty get no row.
                if (string.IsNullOrEmpty(configuration.Externals.PathPrefab))
                {
                    continue;
                }

                SkillEditorHeroEntry entry = Instantiate(heroEntryPrefab);
                entry.transform.SetParent(listContainer, false);
                // Subscribing before Init means the row is already connected when its button is
                // wired.
                entry.OnSelected += OnHeroEntrySelected;

                entry.Init(configuration);

                heroEntries.Add(entry);
            }

            txtHeroName.onValueChanged.AddListener(UpdateHeroList);
        }

        #endregion

        #region Helper

        /// <summary>
        /// Both sides are lowered, so matching ignores case. For example, typing "ZE" shows a hero
        /// named "Ozen". Empty text shows every row, because Contains of an empty string is true.
        /// </summary>
        private void UpdateHeroList(string heroName)
        {
            heroName = heroName.ToLower();

            for (int i = 0; i < heroEntries.Count; i++)
            {
                SkillEditorHeroEntry entry = heroEntries[i];
                entry.gameObject.SetActive(entry.HeroName.ToLower().Contains(heroName));
            }
        }

        private void OnHeroEntrySelected(HeroConfigurationVO heroConfiguration)
        {
            if (OnHeroSelected != null)
            {
                OnHeroSelected(heroConfiguration);
            }
        }

        private void TogglePanel()
        {
            isVisible = !isVisible;
            // Stopping the current slide keeps two coroutines from pulling the panel in opposite
            // directions; the new slide starts from wherever the panel is.
            StopAllCoroutines();

            StartCoroutine(PerformToggle());
        }

        private IEnumerator PerformToggle()
        {
            // The hidden position is minus the panel's width on x, which moves it fully left of
            // its anchored spot; y is kept.
            Vector2 targetPosition = new Vector2(isVisible ? 0 : -rectTransform.sizeDelta.x, rectTransform.anchoredPosition.y);

            // The loop ends only when x equals the target exactly. A Lerp fraction of 1 or more
            // returns the target itself.
            while (targetPosition.x != rectTransform.anchoredPosition.x)
            {
                rectTransform.anchoredPosition =
                    Vector2.Lerp(rectTransform.anchoredPosition, targetPosition, Time.deltaTime*toggleSpeed);
                yield return null;
            }
        }
        #endregion
    }
}
