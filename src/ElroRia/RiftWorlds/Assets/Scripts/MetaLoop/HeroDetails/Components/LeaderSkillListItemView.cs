/*
 * Subclass of SkillListItemView that adds no members and inherits all of its behaviour.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.HeroDetails.Components
{
    using ElroRia.RiftWorlds.MetaLoop.Quest;

    public class LeaderSkillListItemView : SkillListItemView
    {

    }
}
