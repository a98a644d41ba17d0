using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Enum;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Application
{
    /// <summary>
    /// The client's persistent object that passes the engine's frame and pause messages on as
    /// signals: every frame GameDeltaUpdateSignal with the scaled and the unscaled frame time and, after the
    /// frame's updates, LateUpdateSignal, and on
    /// a system pause ApplicationPauseStateSignal, with the application state set to Pause until the
    /// resume gives back the state it had.
    /// </summary>
    public class ApplicationEventsListener : MonoBehaviour
    {
        private ApplicationStates stateBeforePause;

        /// <summary>
        /// Creates the listener on its own object, kept across scene loads. Must run on the frame
        /// loop's thread.
        /// </summary>
        public static void Create()
        {
            GameObject listenerObject = new GameObject("ApplicationEvents");
            DontDestroyOnLoad(listenerObject);
            listenerObject.AddComponent<ApplicationEventsListener>();
        }

        private void Update()
        {
            SignalRegistry<float, float>.Get<GameDeltaUpdateSignal>()
                .Dispatch(UnityEngine.Time.deltaTime, UnityEngine.Time.unscaledDeltaTime);
        }

        private void LateUpdate()
        {
            SignalRegistry.Get<LateUpdateSignal>().Dispatch();
        }

        private void OnApplicationPause(bool paused)
        {
            ApplicationStateModel stateModel = ModelRegistry.Get<ApplicationStateModel>();
            if (paused)
            {
                if (stateModel.ApplicationState != ApplicationStates.Pause)
                {
                    stateBeforePause = stateModel.ApplicationState;
                    stateModel.SetApplicationState(ApplicationStates.Pause);
                }
            }
            else if (stateModel.ApplicationState == ApplicationStates.Pause)
            {
                stateModel.SetApplicationState(stateBeforePause);
            }

            SignalRegistry<bool>.Get<ApplicationPauseStateSignal>().Dispatch(paused);
        }
    }
}
