using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api
{
    /// <summary>
    /// The row of tab buttons, one per tab in tab order. A click reports the button's position
    /// through OnTabSelected; SelectButton only moves the highlight.
    /// </summary>
    public interface ITabButtonBar
    {
        GenericAction<int> OnTabSelected { get; set; }

        void AddButton(int index, string title, ITabContext tabContext);

        void RemoveButton(int index);

        void SelectButton(int index);
    }
}
