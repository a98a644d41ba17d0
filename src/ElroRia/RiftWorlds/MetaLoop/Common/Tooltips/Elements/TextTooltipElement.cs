/*
 * Base element carrying a LocalizableText context for plain text tooltips. The subclasses fill
 * TooltipContext in Awake.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common.Tooltips.Elements
{
    public class TextTooltipElement : MonoBehaviour, ITooltipElement<LocalizableText>
    {
        public LocalizableText TooltipContext { get; set; }

        GameObject ITooltipElement<LocalizableText>.gameObject
        {
            get { return base.gameObject; }
        }
    }
}
