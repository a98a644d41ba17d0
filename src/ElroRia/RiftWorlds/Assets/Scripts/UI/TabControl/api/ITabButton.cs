using ElroRia.RiftWorlds.MetaLoop.Common.api;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.TabControl.api
{
    /// <summary>
    /// A button of an ITabButtonBar: a pooled component with a title that the bar highlights while
    /// its tab is selected. The bar takes its click through the button's override action.
    /// Unlike ITabButton&lt;TIdType&gt; of the hero details it carries no id; the bar knows its
    /// buttons by position.
    /// </summary>
    public interface ITabButton : IButton, IHighlightable, IComponent
    {
        void SetLabel(LocalizableText label);
    }
}
