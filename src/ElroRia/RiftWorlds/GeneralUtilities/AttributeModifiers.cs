namespace ElroRia.RiftWorlds.GeneralUtilities
{
    /// <summary>
    /// The sources that change a hero's battle attribute. Each source holds one modifier per attribute, so a
    /// source set again replaces its modifier.
    /// </summary>
    public enum AttributeModifiers
    {
        Temporary,
        LeaderSkillBuff,
        Buff,
        Debuff,
        Stacks
    }
}
