using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.api
{
    /// <summary>
    /// Reports the scroll gestures that start on its object, so a list can pass them on to its
    /// scroll view.
    /// </summary>
    public interface IScrollEventListener
    {
        GenericAction<PointerEventData> OnBeginScroll { get; set; }

        GenericAction<PointerEventData> OnScroll { get; set; }

        GenericAction<PointerEventData> OnEndScroll { get; set; }
    }
}
