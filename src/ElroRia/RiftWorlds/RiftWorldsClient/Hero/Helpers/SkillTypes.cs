namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers
{
    /// <summary>
    /// How a skill is used: always on, cast on a target, or the hero's ultimate.
    /// </summary>
    public enum SkillTypes
    {
        Passive,
        TargetedActive,
        ULTIMATE
    }
}
