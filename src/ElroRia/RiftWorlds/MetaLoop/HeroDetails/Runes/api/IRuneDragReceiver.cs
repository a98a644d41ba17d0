/*
 * Event system handler for rune drags; it receives RuneEventData when a drag enters, exits or ends
 * over it.
 */
using ElroRia.RiftWorlds.MetaLoop.Runes.Events;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface IRuneDragReceiver : IEventSystemHandler
    {
        void DragEnd(RuneEventData eventData);
        void DragEnter(RuneEventData eventData);
        void DragExit(RuneEventData eventData);
    }
}
