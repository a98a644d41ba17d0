/*
 * Event system handler exposing a settable callback that takes the RuneVO dropped onto it.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface IRuneDropTarget : IEventSystemHandler
    {
        GenericAction<RuneVO> OnRuneDropped { get; set; }
    }
}
