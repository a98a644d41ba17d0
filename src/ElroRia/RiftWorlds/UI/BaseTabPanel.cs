namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// A panel of a BaseTabControl, shown while the tab with its TabId is selected.
    /// </summary>
    public class BaseTabPanel : BaseUI
    {
        public int TabId;
    }
}
