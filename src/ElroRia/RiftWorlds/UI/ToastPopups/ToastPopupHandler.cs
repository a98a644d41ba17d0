/*
 * Shows toasts one at a time from a queue. It stays alive across scene loads and keeps a single
 * static instance. Each ShowToastPopupSignal adds its data to the queue and starts showing it at
 * once if the popup is idle. When a toast finishes, the popup's OnFinishAction pulls the next
 * item. The chain stops when the queue is empty.
 */
using System.Collections;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.ToastPopup.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.ToastPopup.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI.ToastPopups
{
    public class ToastPopupHandler : BaseUI
    {
        /// <summary>
        /// Set by the first handler to wake up. Later copies destroy themselves.
        /// </summary>
        public static ToastPopupHandler Instance = null;

        private ToastPopup toastPopup;
        private Queue<ToastPopupDataVO> toastQueue;

        protected override void Awake() 
        {
            if(Instance == null) 
            {  
                Instance = this; 
                // Keeps this handler, and the popup it holds, across scene loads.
                GameObject.DontDestroyOnLoad(this);
            } 
            else 
            { 
                Destroy(gameObject); 
                // Returning here means a duplicate never registers a second signal listener or
                // finish handler.
                return;
            }

            Initialize();
        }

        private void Initialize()
        {
            toastQueue = new Queue<ToastPopupDataVO>();
            // The ToastPopup component is looked up on the child named "UICanvas".
            this.toastPopup = this.GetUIComponent<ToastPopup>("UICanvas");
            this.toastPopup.OnFinishAction += OnShowNextElement;

            SignalRegistry<ToastPopupDataVO>.Get<ShowToastPopupSignal>().AddListener(OnEnquePopup);
        }

        private void OnEnquePopup(ToastPopupDataVO popupVO)
        {
            toastQueue.Enqueue(popupVO);

            // While a toast is running, the new item waits. OnFinishAction will dequeue it later.
            if(!toastPopup.IsActive)
            {
                OnShowNextElement();
            }
        }

        private void OnShowNextElement()
        {
            // An empty queue ends the chain, and the popup stays hidden until the next signal.
            if(toastQueue.Count > 0)
            {
                ToastPopupDataVO element = toastQueue.Dequeue();
                toastPopup.Show(element);
            }
        }

    }

}
