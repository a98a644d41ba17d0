using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Runes
{
    /// <summary>
    /// A cell of the rune shape filter list: the shape and how many runes of it the player has.
    /// </summary>
    public class RuneShapeListItemView : ScrollListCellView<RuneShapeItemVO>
    {
        private Image shapeImage;
        private BaseLabel countText;

        protected override void Awake()
        {
            base.Awake();
            shapeImage = GetUIComponent<Image>("ShapeImage");
            countText = GetUIComponent<BaseLabel>("CountText");
        }

        public override void UpdateView(RuneShapeItemVO item)
        {
            shapeImage.sprite = AssetsDatabase.RuneSpritesProvider.GetRuneSprites(item.RuneShapeType).FillShape;
            countText.SetLabel(item.RuneAmount.ToString());
        }
    }
}
