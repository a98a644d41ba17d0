/*
 * One skill row showing the skill's name and an icon looked up by skill id. A click raises
 * OnSelected with the configuration. Each frame the row colours its background with the running
 * colour while the controller's ExecutingSkillId equals this row's skill id, and with the ready
 * colour otherwise.
 */
using System;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts
{
    public class SkillEditorSkillEntry : MonoBehaviour
    {
        #region Events
        public event Action<SkillConfigurationVO> OnSelected;
        #endregion

        #region Internal
        [SerializeField]
        private Button button;
        [SerializeField]
        private Text lblSkillName;
        [SerializeField]
        private Image iconSkill;
        [SerializeField]
        private Image background;

        /// <summary>
        /// Holds this row's own skill id, set in Init. Before Init it is int.MinValue, which never
        /// equals the controller's idle value of -1.
        /// </summary>
        private int ExecutingSkillId = int.MinValue;

        [SerializeField]
        private Color skillReadyColor = Color.green;
        [SerializeField]
        private Color skillRunningColor = Color.yellow;
        #endregion

        #region Queried
        public SkillConfigurationVO SkillConfiguration { get; private set; }
        #endregion

        #region Logic
        public void Init(SkillConfigurationVO skillConfiguration)
        {
            SkillConfiguration = skillConfiguration;
            ExecutingSkillId = skillConfiguration.Id;
            lblSkillName.text = skillConfiguration.Name;
            iconSkill.sprite = SkillIconProvider.GetAsset(skillConfiguration.Id);
            background.color = skillReadyColor;
            // Clearing the listeners first lets Init be called again without one click raising
            // OnSelected twice.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(OnClicked);
        }
        #endregion

        #region Event Handling
        private void OnClicked()
        {
            if (OnSelected != null)
            {
                OnSelected.Invoke(SkillConfiguration);
            }
        }

#endregion

        /// <summary>
        /// Reads SkillEditorController.Instance every frame, so a controller must be in the scene
        /// while rows are active.
        /// </summary>
        private void Update()
        {
            background.color = SkillEditorController.Instance.ExecutingSkillId == ExecutingSkillId ? skillRunningColor : skillReadyColor;
        }
    }
}
