/*
 * Wires a slider and a pause button to a SkillEditorTimeScaleProvider that Start rebinds as the
 * battle's ITimeScaleProvider. The label shows the current scale, and LateUpdate calls the
 * provider's Update once per frame.
 */
using ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts.ExternalServices;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Tools.SkillEditor.Scripts
{
    public class SkillEditorTimescalePanel : MonoBehaviour
    {
        #region Internal
        [SerializeField]
        private Slider sliderTimeScale;
        [SerializeField]
        private Button btnPause;
        [SerializeField]
        private Text lblTimeScale;

        private SkillEditorTimeScaleProvider timeScaleProvider;

        #endregion
        
        #region Setup
        // Use this for initialization
        void Start()
        {
            btnPause.onClick.AddListener(TogglePause);
            sliderTimeScale.onValueChanged.AddListener(SetEditorTimescale);
            timeScaleProvider = new SkillEditorTimeScaleProvider();
            ExternalDependenciesRegistry.Rebind<ITimeScaleProvider>(timeScaleProvider);
            // The provider is created just above, so this first call is safe to make. It starts
            // the scale at 1 and shows "1.0" without moving the slider.
            SetEditorTimescale(1);
        }
        #endregion
        
        #region Logic
        public void SetEditorTimescale(float timeScale)
        {
            timeScaleProvider.SetEditorTimescale(timeScale);
            // The "0.0" format shows one decimal place, so 2 reads "2.0" and 1.5 reads "1.5".
            lblTimeScale.text = timeScale.ToString("0.0");
        }

        public void TogglePause()
        {
            timeScaleProvider.TogglePause();
        }

        public void JumpToNextFrame()
        {
            timeScaleProvider.JumpToNextFrame();
        }

        public void LateUpdate()
        {
            timeScaleProvider.Update();
        }
        #endregion
    }
}
