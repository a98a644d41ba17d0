/*
 * Subclass of SkillListItemView that adds no members and inherits all of its behaviour.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    using ElroRia.RiftWorlds.MetaLoop.Quest;

    public class SpecialSkillListItemView : SkillListItemView
    {

    }
}
