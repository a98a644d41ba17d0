/*
 * Tooltip group with no input handling of its own: registering an element does nothing. A caller
 * shows a tooltip by passing an element to ShowTooltip, which skips null contexts, then spawns,
 * positions and animates the tooltip in.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups
{
    public class ManualTooltipGroup<TTooltipContext> : BaseTooltipGroup<TTooltipContext> where TTooltipContext : class
    {
        public ManualTooltipGroup(TooltipConfigVO config) : base(config)
        {
        }

        protected override void RegisterElement(ITooltipElement<TTooltipContext> element) { }

        protected override void UnRegisterElement(ITooltipElement<TTooltipContext> element) { }

        public void ShowTooltip(ITooltipElement<TTooltipContext> element)
        {
            if (!CanShowTooltip(element)) { return; }

            var tooltip = GetTooltipInstance(element);
            PositionTooltip(tooltip, element);
            AnimateTooltipIn(tooltip, false);
        }
    }
}
