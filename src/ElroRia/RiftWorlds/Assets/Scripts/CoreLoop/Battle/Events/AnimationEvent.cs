/*
 * A React event carrying an owner id and an event name string.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events
{
    public class AnimationEvent :  global::React.ReactEvent
    {
        public int OwnerId;

        public string EventName;
    }
}
