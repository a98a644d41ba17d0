namespace ElroRia.RiftWorlds.Assets.Scripts.UI
{
    /// <summary>
    /// Something that takes the pointer's raycasts while enabled.
    /// </summary>
    public interface IRaycastTarget
    {
        bool enabled { get; set; }
    }
}
