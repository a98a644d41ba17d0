namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api
{
    /// <summary>
    /// A hero a battle puts in the field: its configuration, star value and level.
    /// </summary>
    public interface IBattleUnitEntity
    {
        int ConfigurationId { get; }

        int StarLevel { get; }

        int Level { get; }
    }
}
