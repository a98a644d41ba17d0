/*
 * Keeps input focused on chosen UI elements during the tutorial. MaskElements switches off input
 * on every open dialog and on the current popup, turns it back on under each element to keep, and
 * records that a mask is active. UnMaskElements restores input on the dialogs and popup. The
 * static isCurrentlyMasked flag links the two, so unmasking without a prior mask does nothing
 * unless forced.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks;
using System.Collections.Generic;
using UnityEngine;

using Log = ElroRia.RiftWorlds.GeneralUtilities.Logging.Log;
using LogCategory = ElroRia.RiftWorlds.GeneralUtilities.Logging.LogCategory;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public static class TutorialMaskHelper
    {
        private static bool isCurrentlyMasked;

        /// <summary>
        /// With an empty list nothing is re-enabled, so every open dialog and the popup lose input.
        /// </summary>
        public static void MaskAllElements()
        {
            //Element empty
            List<GameObject> elements = new List<GameObject>();
            MaskElements(elements);
        }
        
        public static List<GameObject> MaskElement(ITutorialMaskedElement maskedElement)
        {
            List<GameObject> elements = maskedElement.GetElementsToMask();

            // The list is returned so the caller knows which objects were kept clickable.
            MaskElements(elements);
            
            return elements;
        }

        public static void MaskElements(List<GameObject> elements)
        {
            Log.Info(LogCategory.TUTORIAL_STEP, 5, "------------------------------------------------ MASK ---------------------------------------------------------------");

            //Disable all previous dialogs (Mask Parents)
            IList<DialogContainer> allOpenDialogs = UIManager.Instance.DialogStack;
            for (int i = 0; i < allOpenDialogs.Count; i++)
            {
               TutorialGameObjectHelper.SetEnabledState(allOpenDialogs[i].BaseDialog.transform, isEnabled: false);
            }

            //Disable if popup is open
            if (UIManager.Instance.CurrentPopup != null)
                TutorialGameObjectHelper.SetEnabledState(UIManager.Instance.CurrentPopup.transform, isEnabled: false);
            
            //Enable children raycast targets, that should not get masked
            for (int i = 0; i < elements.Count; i++)
            {
                TutorialGameObjectHelper.SetEnabledState(elements[i].transform, isEnabled: true);
            }
            
            isCurrentlyMasked = true;
        }

        public static void UnMaskElements(bool force)
        {
            // With force set, the restore runs even when isCurrentlyMasked is false.
            if (isCurrentlyMasked || force)
            {
                Log.Info(LogCategory.TUTORIAL_STEP, 5, "------------------------------------------------ UNMASK ---------------------------------------------------------------");

                IList<DialogContainer> allOpenDialogs = UIManager.Instance.DialogStack;
                for (int i = 0; i < allOpenDialogs.Count; i++)
                {
                    TutorialGameObjectHelper.SetEnabledState(allOpenDialogs[i].BaseDialog.transform, isEnabled: true);
                }

                if (UIManager.Instance.CurrentPopup != null)
                    TutorialGameObjectHelper.SetEnabledState(UIManager.Instance.CurrentPopup.transform, isEnabled: true);

                isCurrentlyMasked = false;
            }
        }
    }
}
