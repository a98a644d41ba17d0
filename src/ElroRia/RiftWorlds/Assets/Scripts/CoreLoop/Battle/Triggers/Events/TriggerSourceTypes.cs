namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events
{
    /// <summary>
    /// What fired a trigger: a plain BasicTrigger, an animation or a skill.
    /// </summary>
    public enum TriggerSourceTypes
    {
        Basic,
        Animation,
        Skill
    }
}
