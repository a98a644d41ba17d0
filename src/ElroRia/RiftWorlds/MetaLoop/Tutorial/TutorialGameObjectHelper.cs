/*
 * Toggles whether a UI subtree can receive input while the tutorial masks the screen.
 * SetEnabledState switches raycast hits on every Graphic below the parent, and the colliders under
 * every event handler there. SetInteractableState flips the interactable flag on every Button,
 * inactive ones included.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public static class TutorialGameObjectHelper
    {
        public static void SetEnabledState(Transform parent, bool isEnabled)
        {
            //Disable all UI Raycast targets
            Graphic[] graphics = parent.GetComponentsInChildren<Graphic>(includeInactive: true);
            foreach (var graphic in graphics)
            {
                graphic.raycastTarget = isEnabled;
            }

            //Disable all colliders below components that handle events (On UI with event system scripts)
            IEventSystemHandler[] interactableObjects = parent.GetComponentsInChildren<IEventSystemHandler>(includeInactive: true);
            foreach (var interactableObject in interactableObjects)
            {
                // GetComponentsInChildren only returns components, so this cast holds and the
                // collider search can start from the handler's own GameObject.
                Component c = (Component)interactableObject;
                // Without includeInactive, this search finds only colliders on active objects,
                // unlike the two searches above that include inactive ones.
                var collider = c.GetComponentsInChildren<Collider>();
                foreach(var col in collider)
                {
                    col.enabled = isEnabled;
                }
            }
        }

        public static void SetInteractableState(Transform parent, bool isEnabled)
        {
            Button[] buttons = parent.GetComponentsInChildren<Button>(includeInactive: true);
            foreach(var button in buttons)
            {
                button.interactable = isEnabled;
            }
        }
    }
}
