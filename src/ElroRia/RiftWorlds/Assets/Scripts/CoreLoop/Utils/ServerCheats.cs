/*
 * Subscribes to three startup signals through the signal registry when the component awakens, and
 * unsubscribes them when it is disabled. The only handler with visible work is the one for the
 * completed initialization sequence, which writes a message to the Unity log.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Initialization.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.VersionCheck.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils
{
    public class ServerCheats : MonoBehaviour
    {
        [SerializeField]
        public bool CheckForContentUpdates;
        [SerializeField]
        public bool LoginOnStart;

        public void Awake()
        {
            SignalRegistry.Get<VersionCheckPassedSignal>().AddListener(OnVersionCheckPassed);
            SignalRegistry.Get<LoginSuccessfulSignal>().AddListener(OnLoggedIn);
            SignalRegistry.Get<OnInitializationSequenceCompleteSignal>().AddListener(OnDone);

        }

        /// <summary>
        /// Removes the same method groups that Awake added, looked up by the same signal types, so
        /// the two lists must stay in step when a signal is added or dropped.
        /// </summary>
        public void OnDisable()
        {
            SignalRegistry.Get<VersionCheckPassedSignal>().RemoveListener(OnVersionCheckPassed);
            SignalRegistry.Get<LoginSuccessfulSignal>().RemoveListener(OnLoggedIn);
            SignalRegistry.Get<OnInitializationSequenceCompleteSignal>().RemoveListener(OnDone);
        }

        public void Login()
        {
        }

        private void OnVersionCheckPassed()
        {
            if (LoginOnStart)
            {
            }
        }

        private void OnLoggedIn()
        {
        }

        private void OnDone()
        {
            Debug.Log("Startup sequence is finished successfully!");
        }

    }
}
