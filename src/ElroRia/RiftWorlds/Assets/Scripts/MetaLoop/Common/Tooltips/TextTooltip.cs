/*
 * Tooltip prefab script that writes a LocalizableText context into the label at Background/Text.
 * It is the tooltip shown for TextTooltipElement and its subclasses.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    public class TextTooltip : AnimatedTooltip<LocalizableText>
    {
        private BaseLabel stringLabel;

        protected override void Awake()
        {
            base.Awake();

            stringLabel = GetUIComponent<BaseLabel>("Background/Text");
        }

        protected override void UpdateViewWithContext(LocalizableText context)
        {
            stringLabel.SetLabel(context);
        }
    }
}
