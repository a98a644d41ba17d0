/*
 * Text tooltip element whose context is built once in Awake. It combines an inspector-set
 * localization tag with the unlock level that ContentGateService reports for the chosen gate, and
 * passes that level to the text as an argument.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common.Tooltips.Elements
{
    /// <summary>
    /// Wrapper for <see cref="TextTooltipElement"/> that supports content gate data.
    /// </summary>
    public class ContentGateTextTooltipElement : TextTooltipElement
    {
        [SerializeField] private string locaTag;
        [SerializeField] private ContentGateTypes contentGate;

        private void Awake()
        {
            TooltipContext = new LocalizableText(locaTag, 
                ServiceRegistry.Get<ContentGateService>().GetContentUnlockLevel(contentGate));
        }
    }
}
