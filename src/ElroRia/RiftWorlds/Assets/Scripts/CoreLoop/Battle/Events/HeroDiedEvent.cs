/*
 * A React event that carries a single integer Id and nothing else.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events
{
    public class HeroDiedEvent : global::React.ReactEvent
    {

        public int Id;
    }
}
