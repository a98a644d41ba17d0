/*
 * Shows one currency bar layout. Register finds the optional settings button and the CurrencyItem
 * children, wires the button to play a sound and open the settings popup, and registers every
 * item. UnRegister and SetEnableInteraction use the items found by Register, so Register must run
 * first. The controller shows and hides bars through SetActive.
 */
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

/// Shows currencies like coins or gems. 

namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
    public class CurrencyBar : ElroRia.RiftWorlds.UI.BaseUI, IDialogComponent
    {
        private BaseButton SettingsButton;
        private CurrencyItem[] currencyItems;
        /// <summary>
        /// Cached visibility. It starts false, which matches the controller deactivating every bar
        /// in its Awake.
        /// </summary>
        private bool isActive;

        private void OnSettingsClick()
        {
            UIAudioManager.Instance.PlaySound(UISounds.ChatOpen);
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.Settings, null);
        }

        public void SetActive(bool isActive)
        {
            // The call is skipped when the cached flag already matches. If the GameObject is
            // toggled elsewhere, the cache can disagree and the request is ignored.
            if (this.isActive != isActive)
            {
                this.isActive = isActive;
                gameObject.SetActive(isActive);
            }
        }

        public void Register()
        {
            SettingsButton = GetUIComponent<BaseButton>("SettingsButton");
            currencyItems = GetComponentsInChildren<CurrencyItem>();

            // The settings button is optional; bars without one still register their items.
            if(SettingsButton != null)
            {
                SettingsButton.AddPressedListener(OnSettingsClick);
            }

            for (int i = 0; i < currencyItems.Length; i++)
            {
                currencyItems[i].Register();
            }
        }

        public void UnRegister()
        {
            if (SettingsButton != null)
            {
                SettingsButton.RemoveAllPressedListeners();
            }
            
            for (int i = 0; i < currencyItems.Length; i++)
            {
                currencyItems[i].UnRegister();
            }
        }

        public void Reset()
        {}

        public void SetEnableInteraction(bool allowInteraction)
        {
            for (int i = 0; i < currencyItems.Length; i++)
            {
                currencyItems[i].SetEnableInteraction(allowInteraction);
            }
        }
    }
}
