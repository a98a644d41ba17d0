using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common.Tooltips.Elements
{
    /// <summary>
    /// Wrapper for <see cref="TextTooltipElement"/> - automatically populates context from a
    /// Localization tag. Allows for quick and easy non-dynamic tooltips to be shown.
    /// </summary>
    public class SimpleTextTooltipElement : TextTooltipElement
    {
        /// <summary>
        /// Localization tag, set in the inspector, that takes no arguments.
        /// </summary>
        [SerializeField] private string locaTag;

        private void Awake()
        {
            // Set in Awake, so the context exists before a group can react to a touch on the
            // element.
            TooltipContext = new LocalizableText(locaTag);
        }
    }
}
