/*
 * Cycle-list selector specialised to long hero ids, adding no behaviour of its own.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl
{
    public class HeroCollectionCycleSelector : UICycleListSelector<long>
    {

    }
}
