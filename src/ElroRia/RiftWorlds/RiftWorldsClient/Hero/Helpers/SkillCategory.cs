namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers
{
    /// <summary>
    /// The kinds of skill a hero has. The files spell some kinds several ways; the spellings of one kind
    /// share its value.
    /// </summary>
    public enum SkillCategory
    {
        Active,
        PASSIVE,
        REACTIVE,
        AURA,
        BUFF,
        Buff = BUFF,
        Enhancement,
        SUMMON,
        TimedAction,
        ON_TURN,
        OFF_TURN,
        ON_BEING_HIT,
        ULTIMATE_SKILL,
        UltimateSkill = ULTIMATE_SKILL
    }
}
