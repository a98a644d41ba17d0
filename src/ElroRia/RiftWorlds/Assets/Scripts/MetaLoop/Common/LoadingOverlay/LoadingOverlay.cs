/*
 * Shows a single persistent overlay while content loads, in either an endless spinner mode or a
 * detailed mode with two progress bars. Signals drive it: a show signal carries a context that
 * picks the mode and resets tracking, and content-progress signals update the bars. Progress
 * callbacks are filtered by scene and mode and passed through a LoadingProgressHelper, which
 * decides whether a redraw is due. Only then are the bars redrawn, on the main thread. Any further
 * copy of the object destroys itself during Awake, so only the first instance survives scene
 * changes.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Content.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.LoadingOverlay.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.LoadingOverlay
{
    public class LoadingOverlay : BaseUI
    {
        /// <summary>
        /// Shared across all copies so that SetupLoadingOverlay can tell whether an overlay already
        /// exists.
        /// </summary>
        private static LoadingOverlay instance;
        private BaseLabel messageLabel;
        private BaseProgressBar progressBarOverall;
        private BaseLabel progressBarOverallLabel;
        private BaseProgressBar progressBarSingle;
        private BaseLabel progressBarSingleLabel;
        private Transform detailedStateOverlayBackground;
        private Transform infiniteLoading;
        private Transform fullScreenBackground;

        /// <summary>
        /// Recreated on every Detailed show. It stays null until the first Detailed show, and
        /// progress updates are dropped until then.
        /// </summary>
        private LoadingProgressHelper loadingProgressHelper;
        private LoadingOverlayContext loadingOverlayContext;

        protected override void Awake()
        {
            base.Awake();

            SetupLoadingOverlay();
        }

        protected override void Start()
        {
            base.Start();

            // The overlay starts hidden. Signal listeners are added after hiding, so it can still
            // be shown later by the show signal.
            SetOverlayEnabled(false);

            SignalRegistry<bool, LoadingOverlayContext>.Get<ShowLoadingOverlaySignal>().AddListener(OnShowLoadingOverlay);
            SignalRegistry<int, int, long, long>.Get<UpdateContentProgressSignal>().AddListener(OnExternalProgressUpdated);
        }

        private void OnDestroy()
        {
            // Listeners are removed on destroy so the registry does not keep calling into a
            // destroyed object.
            SignalRegistry<int, int, long, long>.Get<UpdateContentProgressSignal>().RemoveListener(OnExternalProgressUpdated);
            SignalRegistry<bool, LoadingOverlayContext>.Get<ShowLoadingOverlaySignal>().RemoveListener(OnShowLoadingOverlay);
        }

        protected virtual void SetupLoadingOverlay()
        {
            // only one exemplar of loading overlay is needed
            if (instance == null)
            {
                instance = this;
                // Keeps the surviving overlay alive across scene loads, so one object serves every
                // scene.
                DontDestroyOnLoad(this);
            }
            else
            {
                Destroy(gameObject);
                return;
            }

            messageLabel = GetUIComponent<BaseLabel>("OverlayContainer/TitleText");
            progressBarOverall = GetUIComponent<BaseProgressBar>("OverlayContainer/ProgressBarsContainer/ProgressBarOverall");
            progressBarOverallLabel = GetUIComponent<BaseLabel>("OverlayContainer/ProgressBarsContainer/ProgressBarOverall/Label");
            progressBarSingle = GetUIComponent<BaseProgressBar>("OverlayContainer/ProgressBarsContainer/ProgressBarSingle");
            progressBarSingleLabel = GetUIComponent<BaseLabel>("OverlayContainer/ProgressBarsContainer/ProgressBarSingle/Label");
            detailedStateOverlayBackground = GetUIComponent<Transform>("OverlayContainer/BgContainer");
            infiniteLoading = GetUIComponent<Transform>("OverlayContainer/InfiniteLoading");
            fullScreenBackground = GetUIComponent<Transform>("OverlayContainer/BlockerImage");
        }

        private void OnShowLoadingOverlay(bool show, LoadingOverlayContext context)
        {
            // The blocker image is hidden in the loading scene and shown in every other scene.
            bool showFullScreenBackground = UIManager.Instance.CurrentSceneState != SceneNames.LoadingScene;
            fullScreenBackground.gameObject.SetActive(showFullScreenBackground);

            // Both bars stay hidden after each show until UpdateProgressBars turns on the ones
            // that have a nonzero total.
            progressBarOverall.gameObject.SetActive(false);
            progressBarSingle.gameObject.SetActive(false);

            loadingOverlayContext = context;

            switch (loadingOverlayContext.LoadingOverlayState)
            {
                case LoadingOverlayStates.InfiniteLoading:
                {
                    detailedStateOverlayBackground.gameObject.SetActive(false);
                    messageLabel.gameObject.SetActive(false);
                    infiniteLoading.gameObject.SetActive(true);
                    break;
                }
                case LoadingOverlayStates.Detailed:
                {
                    // Starting a new helper from the current unscaled time resets progress
                    // tracking for each detailed load.
                    float currentTime = ServiceRegistry.Get<TimedActionService>().UnscaledTime;
                    loadingProgressHelper = new LoadingProgressHelper(currentTime);

                    messageLabel.gameObject.SetActive(UIManager.Instance.CurrentSceneState != SceneNames.LoadingScene);
                    infiniteLoading.gameObject.SetActive(false);
                    break;
                }
                // Any other state returns before SetOverlayEnabled, so the show or hide request is
                // ignored.
                default:
                    return;
            }

            SetOverlayEnabled(show);
        }

        private void SetOverlayEnabled(bool enable)
        {
            // The label is refreshed before the object's active state changes.
            messageLabel.Refresh();
            gameObject.SetActive(enable);
        }

        #region Progress updater
        private void OnExternalProgressUpdated(int currentIndex, int totalCount, long bytesDownloaded, long bytesTotal)
        {
            if (UIManager.Instance.CurrentSceneState == SceneNames.LoadingScene) //skip web loading for loading scene
            {
                return;
            }

            // A null context passes this check. Such updates are still dropped later, because the
            // helper stays null until a Detailed show.
            if (loadingOverlayContext != null && loadingOverlayContext.LoadingOverlayState == LoadingOverlayStates.InfiniteLoading)
            {
                return;
            }

            float currentTime = ServiceRegistry.Get<TimedActionService>().UnscaledTime;

            bool progressUpdated = false;
            if (loadingProgressHelper != null)
            {
                progressUpdated = loadingProgressHelper.TrackProgressChanges(currentTime, currentIndex, totalCount, bytesDownloaded, bytesTotal);
            }

            if (progressUpdated)
            {
                // The progress values are captured by the lambda, and the drawing runs on the main
                // thread, where Unity objects may be used.
                ServiceRegistry.Get<ThreadDispatcherService>().DispatchOnMainThread(() => UpdateProgressBars(currentIndex, totalCount, bytesDownloaded, bytesTotal));
            }
        }

        private void UpdateProgressBars(int currentIndex, int totalCount, long bytesDownloaded, long bytesTotal)
        {
            detailedStateOverlayBackground.gameObject.SetActive(true);

            // A zero total hides the bar instead of dividing by zero. For example, 3 of 4 gives a
            // progress of 0.75 and the label "3 / 4".
            if (totalCount > 0)
            {
                progressBarOverall.gameObject.SetActive(true);
                progressBarOverall.Progress = (float)currentIndex / totalCount;
                progressBarOverallLabel.SetLabel(currentIndex + " / " + totalCount);
            }
            else
            {
                progressBarOverall.gameObject.SetActive(false);
            }

            if (bytesTotal > 0)
            {
                progressBarSingle.gameObject.SetActive(true);
                progressBarSingle.Progress = (float)bytesDownloaded / bytesTotal;
                // Integer division rounds down to whole KB. For example, 1536 of 4096 bytes gives
                // a progress of 0.375 but the label "1 / 4 KB".
                progressBarSingleLabel.SetLabel((bytesDownloaded / 1024) + " / " + (bytesTotal / 1024) + " KB");
            }
            else
            {
                progressBarSingle.gameObject.SetActive(false);
            }
        }
        #endregion
    }
}
