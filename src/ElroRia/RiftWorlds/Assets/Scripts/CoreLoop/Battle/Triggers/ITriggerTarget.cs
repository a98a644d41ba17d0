namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers
{
    /// <summary>
    /// Something a trigger starts from or aims at: a hero or an effect in the battle.
    /// </summary>
    public interface ITriggerTarget
    {
        int IngameId { get; }

        bool IsAlive { get; }

        float TimeScale { get; }
    }
}
