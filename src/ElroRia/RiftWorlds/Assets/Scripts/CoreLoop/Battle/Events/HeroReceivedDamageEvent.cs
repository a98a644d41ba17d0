/*
 * A React event that carries one HeroHealthChangedVO in its HeroHealthVO field.
 */
using ElroRia.RiftWorlds.RiftWorldsClient;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events
{
    public class HeroReceivedDamageEvent : ReactEvent
    {
        public HeroHealthChangedVO HeroHealthVO;
    }
}
