using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.impl
{
    /// <summary>
    /// A panel of a GenericTabControl, shown while the tab with its TabId is selected.
    /// </summary>
    public class GenericTabPanel<TIdType> : BaseUI, ITabPanel<TIdType>
    {
        public TIdType TabId;

        public TIdType Id
        {
            get { return TabId; }
            set { TabId = value; }
        }

        public void Select(bool isSelected)
        {
            SetVisible(isSelected);
        }
    }
}
