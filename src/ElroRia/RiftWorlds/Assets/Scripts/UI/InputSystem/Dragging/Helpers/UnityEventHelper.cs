using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.Helpers
{
    public static class UnityEventHelper
    {
        /// <summary>
        /// The first component of the given kind on the object or up its parents, as an event reaches its handler.
        /// </summary>
        public static T GetEventHandler<T>(GameObject target) where T : class
        {
            for (Transform current = target != null ? target.transform : null; current != null; current = current.parent)
            {
                T handler = current.GetComponent<T>();
                if (handler != null)
                {
                    return handler;
                }
            }
            return null;
        }
    }
}
