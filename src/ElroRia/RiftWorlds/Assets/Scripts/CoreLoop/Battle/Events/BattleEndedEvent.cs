/*
 * A React event with no data, used only as a signal type.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events {
public class BattleEndedEvent : global::React.ReactEvent
{
}
}
