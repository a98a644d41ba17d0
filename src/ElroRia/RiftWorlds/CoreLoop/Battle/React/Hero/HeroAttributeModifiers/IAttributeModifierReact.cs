/*
 * Declares setting, timed setting and resetting of attribute modifiers, either for one
 * AttributeModifiers type or for all at once.
 */
using ElroRia.RiftWorlds.GeneralUtilities;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.Hero.HeroAttributeModifiers
{
    public interface IAttributeModifierReact
    {
        void ResetModifier();
        void SetModifier(AttributeModifiers type);
        void ResetModifierByType(AttributeModifiers type);
        void SetTimedModifier(AttributeModifiers type);
    }
}
