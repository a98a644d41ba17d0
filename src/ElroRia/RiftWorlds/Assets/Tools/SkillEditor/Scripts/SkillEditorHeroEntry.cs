/*
 * One hero row in the selection list. Init stores the configuration, shows its hero name and wires
 * the button. A click raises OnSelected with that configuration, which the selection panel
 * forwards.
 */
using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts
{
    public class SkillEditorHeroEntry : MonoBehaviour
    {
        #region Internal

        [SerializeField] private Text lblHeroName;
        [SerializeField] private Button btn;

        #endregion

        #region Queried

        public HeroConfigurationVO HeroConfiguration { get; private set; }
        public string HeroName { get; private set; }

        #endregion

        #region Events

        public event Action<HeroConfigurationVO> OnSelected;

        #endregion

        #region Logic

        /// <summary>
        /// Clearing the button's listeners first means a repeated Init on the same row still gives
        /// one OnClicked call per click.
        /// </summary>
        public void Init(HeroConfigurationVO configuration)
        {
            HeroConfiguration = configuration;
            HeroName = HeroConfiguration.Balancing.HeroName;
            lblHeroName.text = HeroName;

            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(OnClicked);
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// With no subscribers a click does nothing.
        /// </summary>
        private void OnClicked()
        {
            if (OnSelected != null)
            {
                OnSelected.Invoke(HeroConfiguration);
            }
        }

        #endregion
    }
}
