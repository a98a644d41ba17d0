/*
 * Owns the tutorial's message dialog and pointer overlay: InstantiatePrefabs creates both once
 * under a given parent, the show and point methods drive them, and the hide methods close them.
 * Show, drag and point calls use the instances directly, so InstantiatePrefabs must run first. The
 * hide methods instead check for null and for an active object.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public class TutorialViewManager
    {
        private TutorialMessageDialog messageDialog;
        private TutorialPointers pointers;

        public TutorialViewManager()
        {
        }

        public void InstantiatePrefabs(Transform parent)
        {
            // Guarded so repeated calls reuse the existing instances; each prefab is parented
            // without keeping its world position and starts inactive.
            if (messageDialog == null)
            {
                GameObject resource = Object.Instantiate(ResourceManager.Get<GameObject>("Prefabs/MetaLoop/Tutorial/TutorialMessage"));
                resource.transform.SetParent(parent, false);
                resource.SetActive(false);
                messageDialog = resource.GetComponent<TutorialMessageDialog>();
            }

            if (pointers == null)
            {
                GameObject resource = Object.Instantiate(ResourceManager.Get<GameObject>("Prefabs/MetaLoop/Tutorial/TutorialPointers"));
                resource.transform.SetParent(parent, false);
                resource.SetActive(false);
                pointers = resource.GetComponent<TutorialPointers>();
            }
        }

        public void ShowMessage(TutorialMessage message)
        {
            // A positive delay masks every element before the dialog opens; with zero delay the
            // masks are left untouched.
            if (message.Delay > 0f)
            {
                TutorialMaskHelper.MaskAllElements();
            }

            messageDialog.Open();
            messageDialog.SetMessage(message);
        }

        public void DragAnimation(Vector2 start, Vector2 end)
        {
            pointers.AnimateFinger(start, end);
        }

        public void PointAt(ITutorialPointerElement pointerElement, GameObject target)
        {
            Vector2 pointAt = pointerElement.CalculateScreenPosition(target, pointerElement.PointerPosition);
            // Bottom placement is passed to the arrow animation as a flag; every other position
            // counts as not bottom.
            bool isAtBottom = pointerElement.PointerPosition == TutorialPointerPositions.Bottom;
            pointers.AnimateArrow(pointAt, isAtBottom);
        }

        public bool IsMessageBoxOpen()
        {
            return messageDialog.IsOpen;
        }

        public void HidePointer()
        {
            if (pointers != null && pointers.gameObject.activeInHierarchy)
            {
                pointers.StopAnimateFinger();
                pointers.gameObject.SetActive(false);
            }
        }

        public void HideMessageBox()
        {
            if (messageDialog != null && messageDialog.gameObject.activeInHierarchy)
            {
                messageDialog.Close();
            }
        }

        public void HideTutorial()
        {
            // Closes the message and the pointer, then removes masks with false.
            HideMessageBox();
            HidePointer();
            TutorialMaskHelper.UnMaskElements(false);
        }
    }
}
