using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// Plays the triggers (effects, sounds) a battle component starts, ends or fires once.
    /// </summary>
    public interface IBattleComponentTrigger
    {
        void TriggerStart(string trigger, BaseBattleComponent component);

        void TriggerEnd(string trigger, BaseBattleComponent component);

        void TriggerSimple(string trigger, BaseBattleComponent component);
    }
}
