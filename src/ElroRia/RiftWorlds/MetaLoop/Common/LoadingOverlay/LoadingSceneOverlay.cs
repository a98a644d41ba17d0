/*
 * Shows a single persistent percentage bar while a scene loads, driven by a show signal and a
 * float progress signal. Incoming progress is never allowed to go down. On a repeated value above
 * one half it creeps forward slowly, and it is capped at 95%. The last shown value is kept between
 * updates and reset to zero whenever the overlay is hidden.
 */
using System;
using System.Text;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common.LoadingOverlay
{
    public class LoadingSceneOverlay : BaseUI
    {
        private static LoadingSceneOverlay instance;
        private BaseProgressBar progressBarOverall;
        private BaseLabel progressLabel;
        private float prevStatusUpdateValue;
        private StringBuilder stringBuilder = new StringBuilder();

        protected override void Awake()
        {
            base.Awake();

            SetupLoadingOverlay();
        }

        public void OnEnable()
        {
            // Each activation redraws the bar at 0%, but it does not reset prevStatusUpdateValue.
            UpdateProgressBar(0.0f);
        }

        protected override void Start()
        {
            base.Start();

            SetOverlayEnabled(false);

            SignalRegistry<bool>.Get<ShowLoadingSceneOverlaySignal>().AddListener(OnShowLoadingOverlay);
            SignalRegistry<float>.Get<UpdateSceneLoadingProgressSignal>().AddListener(OnExternalProgressUpdated);
        }

        private void OnDestroy()
        {
            SignalRegistry<float>.Get<UpdateSceneLoadingProgressSignal>().RemoveListener(OnExternalProgressUpdated);
            SignalRegistry<bool>.Get<ShowLoadingSceneOverlaySignal>().RemoveListener(OnShowLoadingOverlay);
        }

        private void OnShowLoadingOverlay(bool show)
        {
            SetOverlayEnabled(show);
        }

        private void OnExternalProgressUpdated(float progress)
        {
            Log.Info(LogCategory.MetaLoop, 3, "LOADING SCENE PROGRESS UPDATE: " + progress);
            // Keeps the bar from moving backwards. After 0.6, an incoming 0.4 is shown as 0.6.
            if (progress < prevStatusUpdateValue)
            {
                progress = prevStatusUpdateValue;
            }

            // A value repeated after 0.6 with a deltaTime of 0.02 becomes 0.601. At or below 0.5 a
            // repeated value stays still.
            if (progress > 0.5f && prevStatusUpdateValue.Equals(progress))
            {
                // Advance progressBar slowly if we have the same value as the last update
                progress += 0.05f * Time.deltaTime;
            }

            // The bar never shows more than 95% from these updates.
            if (progress > 0.95f)
            {
                progress = 0.95f;
            }

            UpdateProgressBar(progress);
            prevStatusUpdateValue = progress;
        }

        private void UpdateProgressBar(float value) {
            stringBuilder.Length = 0;
            // Math.Round rounds halves to the nearest even number. A value of 0.456 gives "46%",
            // and 0.125 gives "12%".
            stringBuilder.Append(Math.Round(100 * value));
            stringBuilder.Append("%");
            progressLabel.SetLabel(stringBuilder.ToString());
            progressBarOverall.Progress = (float)value / (float)1f;
        }

        protected virtual void SetupLoadingOverlay()
        {
            // only one exemplar of overlay is needed
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(this);
            }
            else
            {
                Destroy(gameObject);
                return;
            }

            progressBarOverall = GetUIComponent<BaseProgressBar>("OverlayContainer/ProgressBar");
            progressLabel = GetUIComponent<BaseLabel>("OverlayContainer/ProgressBar/Label");
        }

        private void SetOverlayEnabled(bool enabled)
        {
            gameObject.SetActive(enabled);

            if (!enabled)
            {
                // Hiding clears the stored value, so the next load's first update is not held up
                // by the previous load's level.
                prevStatusUpdateValue = 0f;
            }
        }
    }
}
