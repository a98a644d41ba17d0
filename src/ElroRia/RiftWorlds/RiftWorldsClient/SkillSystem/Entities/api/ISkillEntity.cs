namespace ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Entities.api
{
    /// <summary>
    /// A skill a hero takes into battle.
    /// </summary>
    public interface ISkillEntity
    {
        int SkillId { get; }

        string SkillName { get; }
    }
}
