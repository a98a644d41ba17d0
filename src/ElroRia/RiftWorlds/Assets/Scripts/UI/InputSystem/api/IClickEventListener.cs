using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.api
{
    /// <summary>
    /// Reports taps on its object.
    /// </summary>
    public interface IClickEventListener
    {
        GenericAction OnClick { get; set; }
    }
}
