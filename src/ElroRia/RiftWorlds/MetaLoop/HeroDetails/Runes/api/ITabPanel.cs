/*
 * Tab panel that can be selected or deselected; its Id has a setter, so unlike ITabButton it
 * cannot be covariant.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface ITabPanel<TIdType>
    {
        TIdType Id { get; set; }

        void Select(bool isSelected);
    }
}
