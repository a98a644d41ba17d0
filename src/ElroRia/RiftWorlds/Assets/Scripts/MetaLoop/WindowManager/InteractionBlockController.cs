using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager
{
    public class InteractionBlockController
    {
        private EventSystem eventSystemToBlock;

        /// <summary>
        /// A bit set of the sources that are currently blocking. Input is enabled only when it is
        /// None.
        /// </summary>
        private BlockingSources blockFlags;

        /// <summary>
        /// Register for events
        /// </summary>
        public void Register()
        {
            SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().AddListener(OnSetInteractiveSignalReceived);
            SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().AddListener(OnSceneLoaded);
        }

        /// <summary>
        /// Unregister from events
        /// </summary>
        public void UnRegister()
        {
            SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>().RemoveListener(
                OnSetInteractiveSignalReceived);
            SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().RemoveListener(OnSceneLoaded);
        }

        /// <summary>
        /// Updates the BlockingReferences when a new scene has been loaded
        /// </summary>
        private void OnSceneLoaded()
        {
            UpdateBlockingReferences();
        }

        /// <summary>
        /// Update the all references that will be blocked by this controller
        /// </summary>
        private void UpdateBlockingReferences()
        {
            // The object is looked up by the name "EventSystem". If nothing is found, the previous
            // reference is kept.
            var eventSystemObj = GameObject.Find("EventSystem");

            if (eventSystemObj != null)
            {
                eventSystemToBlock = eventSystemObj.GetComponent<EventSystem>();   
            }

            // The current block state is applied again to the new scene's event system.
            EnableUserInteractionControls(blockFlags == BlockingSources.None);
        }

        /// <summary>
        /// Callback when the signal gets triggered that blocks/unblocks user inputs <see cref="EnableUserInteractionControls"/> 
        /// </summary>
        /// <param name="enable">True to unblock inputs, false to block inputs</param>
        /// <param name="source">The source that blocks the inputs</param>
        private void OnSetInteractiveSignalReceived(bool enable, BlockingSources source)
        {
            if (enable)
            {
                // Only this source's bit is cleared. Input comes back once every source has
                // released.
                blockFlags &= ~source;

                if (blockFlags == BlockingSources.None)
                {
                    EnableUserInteractionControls(true);
                }
            }
            else
            {
                // The event system is switched off only on the transition out of None. Blocking
                // with None changes nothing.
                if (blockFlags == BlockingSources.None && source != BlockingSources.None)
                {
                    EnableUserInteractionControls(false);
                }

                blockFlags |= source;
            }
        }
        
        /// <summary>
        /// Enables of disables input for the user
        /// </summary>
        /// <param name="enable">True to enable input, false to disable input</param>
        private void EnableUserInteractionControls(bool enable)
        {
            if (eventSystemToBlock != null)
            {
                // Input is blocked by deactivating the whole event system object.
                eventSystemToBlock.gameObject.SetActive(enable);
            }
        }


    }
}
