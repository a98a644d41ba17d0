/*
 * Draws a rune's shape, set icon and status color from sprite and color lookups. Both
 * UpdateRuneData overloads store three indices and then redraw from them. The RuneVO overload uses
 * the rune's type, set id and count of secondary effects as the status index. A shape index above
 * zero marks the type as known; otherwise the set icon and one shape image are hidden and the fill
 * stays white.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;


namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    public class RuneComponent : BaseUI
    {

        /// <summary>
        /// True only when the last shape index given was above zero.
        /// </summary>
        private bool isRuneTypeKnown = false;

        private Image shapeFrameImage;
        private Image shapeFillImage;
        private Image setIconImage;

        /// <summary>
        /// These stay at -1 until the first UpdateRuneData call.
        /// </summary>
        private long runeShapeIndex = -1;
        private int setIndex = -1;
        private int statusIndex = -1;

        protected override void Awake()
        {
            base.Awake();
            shapeFrameImage = this.GetUIComponent<Image>("ShapeFillImage");
            shapeFillImage = this.GetUIComponent<Image>("ShapeFrameImage");
            setIconImage = this.GetUIComponent<Image>("IconSetImage");
        }

        public void UpdateRuneData(RuneVO rune)
        {
            SetRuneData(rune);
            UpdateRuneVisual();
        }

        public void UpdateRuneData(int runeShape, int setIcon, int runeStatus)
        {
            SetRuneData(runeShape, setIcon, runeStatus);
            UpdateRuneVisual();
        }

        private void UpdateRuneVisual()
        {
            UpdateFillAndFrameShape();
            UpdateSetIcon();
            UpdateStatusColor();
        }

        private void SetRuneData(int runeShape, int setIcon, int runeStatus)
        {
            // For example, runeShape 0 or -1 gives false, and 3 gives true.
            isRuneTypeKnown = runeShape > 0;

            this.runeShapeIndex = runeShape;
            this.setIndex = setIcon;
            this.statusIndex = runeStatus;
        }
        private void SetRuneData(RuneVO rune)
        {
            // The number of secondary effects serves as the status index for the color lookup.
            SetRuneData(rune.Type, rune.SetId, rune.SecondaryEffects.Count);
        }
        /// <summary>
        /// Will update fill and frome shapes according to rune type
        /// </summary>
        private void UpdateFillAndFrameShape()
        {
            // The lookup and sprite assignments still run for an unknown type, using whatever
            // index was stored.
            var runeShapeData = AssetsDatabase.RuneSpritesProvider.GetRuneSprites((int)runeShapeIndex);
            shapeFrameImage.gameObject.SetActive(isRuneTypeKnown); // This shape is only visible in the SelectionPanel not in the RuneInventory
            shapeFrameImage.sprite = runeShapeData.FrameShape;
            shapeFillImage.sprite = runeShapeData.FillShape;

        }

        private void UpdateSetIcon()
        {
            // The set icon is shown only for a known type, but its sprite is assigned either way.
            setIconImage.gameObject.SetActive(isRuneTypeKnown);
            setIconImage.sprite = AssetsDatabase.RuneSpritesProvider.GetRuneSetSprites(setIndex).Icon;
        }

        private void UpdateStatusColor()
        {
            if (isRuneTypeKnown)
            {
                // The color is chosen by the status index; for example, a rune with two secondary
                // effects uses status color 2.
                shapeFillImage.color = AssetsDatabase.RuneSpritesProvider.GetRuneStatusColor(statusIndex);
            }
            else
            {
                // White fill for an unknown type, so an earlier status color doesn't linger.
                shapeFillImage.color = Color.white;
            }
        }
    }
}
