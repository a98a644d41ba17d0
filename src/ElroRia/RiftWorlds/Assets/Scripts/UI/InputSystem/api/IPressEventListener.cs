using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.api
{
    /// <summary>
    /// Reports when the pointer goes down on its object and when it is released.
    /// </summary>
    public interface IPressEventListener
    {
        GenericAction OnPressed { get; set; }

        GenericAction OnReleased { get; set; }
    }
}
