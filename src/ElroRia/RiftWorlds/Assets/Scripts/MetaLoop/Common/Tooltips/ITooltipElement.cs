using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    /// <summary>
    /// A UI element that has a tooltip: its object is where the tooltip is anchored, and its
    /// context is what the tooltip shows. An element whose context is null shows no tooltip.
    /// </summary>
    public interface ITooltipElement<TTooltipContext>
    {
        TTooltipContext TooltipContext { get; }

        GameObject gameObject { get; }
    }
}
