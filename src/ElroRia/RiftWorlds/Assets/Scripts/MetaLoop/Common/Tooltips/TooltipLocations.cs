namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    /// <summary>
    /// The side of its element, or of its parent, that a tooltip is placed on.
    /// </summary>
    public enum TooltipLocations
    {
        Above,
        Below,
        Left,
        Right
    }
}
