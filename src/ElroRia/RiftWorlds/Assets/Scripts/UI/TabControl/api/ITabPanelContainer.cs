using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api
{
    /// <summary>
    /// Holds one panel per tab in tab order and shows the panel of the selected tab.
    /// </summary>
    public interface ITabPanelContainer
    {
        void AddPanel(int index, IView panel);

        void RemovePanel(int index);

        void ShowPanel(int index);
    }
}
