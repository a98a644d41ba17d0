/*
 * A component that can be shown and hidden, and that is told when it is added to or removed from
 * the viewport.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface IView : IComponent
    {
        void Show();

        void Hide();

        void OnAddedToViewport();

        void OnRemovedFromViewport();
    }
}
