/*
 * Tutorial action that sets the interactable state of named objects in the current dialog. It
 * matches any Transform by name, not only buttons, and it includes inactive ones.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Greys the current dialog's buttons of those names out, or makes them usable again.
    /// </summary>
    public class SetButtonsInteractableAction : BaseTutorialAction
    {
        /// <summary>
        /// This must be non-null, because Array.IndexOf throws on a null array.
        /// </summary>
        private readonly string[] names;
        private readonly bool isInteractable;

        public SetButtonsInteractableAction(string[] names, bool isInteractable)
        {
            this.names = names;
            this.isInteractable = isInteractable;
        }

        public override void PerformAction()
        {
            // Inactive children are included, so objects hidden now keep the state once shown.
            foreach (Transform child in UIManager.Instance.CurrentDialog.GetComponentsInChildren<Transform>(true))
            {
                // The match is an exact name comparison, and every object with a matching name is
                // changed.
                if (System.Array.IndexOf(names, child.name) >= 0)
                {
                    TutorialGameObjectHelper.SetInteractableState(child, isInteractable);
                }
            }
        }
    }
}
