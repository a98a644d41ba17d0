namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    /// <summary>
    /// RelativeToElement places a tooltip beside the element it belongs to, kept on screen;
    /// RelativeToParent pins it to an edge of its parent.
    /// </summary>
    public enum TooltipPositionRules
    {
        RelativeToElement,
        RelativeToParent
    }
}
