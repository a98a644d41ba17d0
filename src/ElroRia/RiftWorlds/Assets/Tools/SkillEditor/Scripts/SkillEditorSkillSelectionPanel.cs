/*
 * Lists the non-passive skills of the hero chosen in the hero panel and shows the kill button once
 * a hero is chosen. It relays row clicks and the kill button through the static OnSkillRequested
 * and OnDeathRequested events, which the controller handles. The rows are rebuilt on each hero
 * selection.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Helpers.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts
{
    public class SkillEditorSkillSelectionPanel : MonoBehaviour
    {
        #region internals

        [SerializeField] private SkillEditorSkillEntry skillEntryPrefab;
        [SerializeField] private Text lblHeroName;
        [SerializeField] private RectTransform listContainer;
        [SerializeField] private Button btnKill;
        /// <summary>
        /// Created in Start before the first DestroyEntries call, which iterates it.
        /// </summary>
        List<SkillEditorSkillEntry> skillEntries;

        #endregion

        #region events

        public static event Action<SkillConfigurationVO> OnSkillRequested;
        public static event Action OnDeathRequested;

        #endregion

        #region Setup

        // Use this for initialization
        void Start()
        {
            skillEntries = new List<SkillEditorSkillEntry>();
            btnKill.onClick.AddListener(RequestDeath);
            // Stays hidden until ShowHero runs, since killing needs a selected hero.
            btnKill.gameObject.SetActive(false);

            // The controller subscribes to the same static event, so both react to one hero pick.
            SkillEditorHeroSelectionPanel.OnHeroSelected += ShowHero;

            DestroyEntries();

        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Rows are added in slot order: basic, extra, awakened, ultimate.
        /// </summary>
        private void ShowHero(HeroConfigurationVO heroConfiguration)
        {
            // Setup Name
            lblHeroName.text = heroConfiguration.Balancing.HeroName;

            // Destroy existing entries
            DestroyEntries();
            btnKill.gameObject.SetActive(true);
            // Add new entries
            AddSkillIfAvailable(heroConfiguration.Behaviour.BasicSkillId);
            AddSkillIfAvailable(heroConfiguration.Behaviour.ExtraSkillId);
            AddSkillIfAvailable(heroConfiguration.Behaviour.AwakenedSkillId);
            AddSkillIfAvailable(heroConfiguration.Behaviour.UltimateSkillId);
        }

        /// <summary>
        /// Ids the configuration service cannot resolve, and passive skills, get no row. If two
        /// slots hold the same id, two rows are created.
        /// </summary>
        private void AddSkillIfAvailable(int skillId)
        {
            SkillConfigurationVO skillConfiguration;
            if (ServiceRegistry.Get<SkillConfigurationService>().TryGetSkillConfiguration(skillId, out skillConfiguration))
            {
                if (skillConfiguration.Type != RiftWorldsClient.Hero.Helpers.SkillTypes.Passive)
                {
                    SkillEditorSkillEntry entry = Instantiate(skillEntryPrefab);
                    entry.transform.SetParent(listContainer, false);
                    entry.Init(skillConfiguration);
                    entry.OnSelected += OnSkillSelected;
                    skillEntries.Add(entry);
                }
            }
        }

        private void OnSkillSelected(SkillConfigurationVO skill)
        {
            if (OnSkillRequested != null)
            {
                OnSkillRequested.Invoke(skill);
            }
        }

        #endregion

        #region Helper

        /// <summary>
        /// Destroys each row's GameObject and then empties the list, so the list never points at
        /// destroyed rows. On an empty list it only clears.
        /// </summary>
        private void DestroyEntries()
        {
            for (int i = 0; i < skillEntries.Count; i++)
            {
                Destroy(skillEntries[i].gameObject);
            }

            skillEntries.Clear();
        }

        private void RequestDeath()
        {
            if (OnDeathRequested != null)
            {
                OnDeathRequested.Invoke();
            }
        }

        #endregion
    }
}
