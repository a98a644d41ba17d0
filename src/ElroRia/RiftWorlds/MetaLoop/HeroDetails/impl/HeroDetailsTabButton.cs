/*
 * Tab button for hero details states that orders tabs by comparing their HeroDetailsState ids, so
 * tab order follows the enum's underlying values.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl
{
    using Assets.Scripts.UI.impl;
    using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Enums;

    public class HeroDetailsTabButton : GenericBaseTabButton<HeroDetailsState>
    {
        public override int CompareTo(GenericBaseTabButton<HeroDetailsState> other)
        {
            return TabId.CompareTo(other.TabId);
        }
    }
}
