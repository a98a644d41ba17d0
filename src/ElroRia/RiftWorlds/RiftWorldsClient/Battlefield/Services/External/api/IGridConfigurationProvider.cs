namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services.External.api
{
    /// <summary>
    /// Gives the battle grid's setup.
    /// </summary>
    public interface IGridConfigurationProvider
    {
        BattleGridConfigurationVO BattleGridConfigurationVO { get; }
    }
}
