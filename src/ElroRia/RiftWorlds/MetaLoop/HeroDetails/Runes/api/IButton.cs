/*
 * Button abstraction whose press listeners can be added, removed one at a time or cleared all at
 * once; it also has an override action that can be set and reset, and an enabled switch.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface IButton
    {
        void AddPressedListener(GenericAction handler);

        void RemovePressedListener(GenericAction handler);

        void RemoveAllPressedListeners();

        void SetOverrideAction(GenericAction overrideAction);
        void ResetOverrideAction();

        void SetEnabled(bool isEnabled);
    }
}
