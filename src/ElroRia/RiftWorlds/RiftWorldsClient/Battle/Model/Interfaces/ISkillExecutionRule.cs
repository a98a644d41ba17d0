namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// A rule a skill must meet to start on a target.
    /// </summary>
    public interface ISkillExecutionRule
    {
        bool IsFullfilled(ITarget target);
    }
}
