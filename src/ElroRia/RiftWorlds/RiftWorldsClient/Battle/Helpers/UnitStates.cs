namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers
{
    /// <summary>
    /// What a hero in battle is busy with.
    /// </summary>
    public enum UnitStates
    {
        Idle,
        ATTACKING,
        ExecutingSkill,
        IDLE = Idle
    }
}
