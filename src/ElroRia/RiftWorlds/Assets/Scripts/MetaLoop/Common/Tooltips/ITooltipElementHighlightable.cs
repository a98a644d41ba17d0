namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    /// <summary>
    /// A tooltip element that is highlighted while its tooltip shows.
    /// </summary>
    public interface ITooltipElementHighlightable
    {
        void SetHighlight(bool highlighted);
    }
}
