/*
 * Tab button identified by an Id; because the type parameter is covariant, an ITabButton<Derived>
 * can be used as an ITabButton<Base> when the Id is a reference type.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface ITabButton<out TIdType>
    {
        TIdType Id { get; }

        void Select(bool active, bool onClick);

        void AddPressedListener(GenericAction handler);

        void RemovePressedListener(GenericAction handler);
    }
}
