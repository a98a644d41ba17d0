namespace ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api
{
    /// <summary>
    /// What a tab is added with. A disabled tab is not selected on its own when it is added.
    /// </summary>
    public interface ITabContext
    {
        bool IsDisabled { get; }
    }
}
