using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
using ElroRia.RiftWorlds.UI;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Runes
{
    /// <summary>
    /// A cell of the rune set filter list: the set's icon and name and how many of its runes the player
    /// has.
    /// </summary>
    public class RuneSetListItemView : ScrollListCellView<RuneSetItem>
    {
        private Image iconImage;
        private BaseLabel nameText;
        private BaseLabel countText;

        protected override void Awake()
        {
            base.Awake();
            iconImage = GetUIComponent<Image>("IconImage");
            nameText = GetUIComponent<BaseLabel>("NameText");
            countText = GetUIComponent<BaseLabel>("CountText");
        }

        public override void UpdateView(RuneSetItem item)
        {
            iconImage.sprite = AssetsDatabase.RuneSpritesProvider.GetRuneSetSprites(item.RuneSetId).Icon;
            nameText.SetLabel(RunesHelper.GetRuneSetNameText(item.RuneSetId));
            countText.SetLabel(item.NumberOfRunesInSet.ToString());
        }
    }
}
