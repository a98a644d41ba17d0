namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api
{
    /// <summary>
    /// A world of the map: which one, and the string id of its name.
    /// </summary>
    public interface IWorldEntity
    {
        Com.Elroria.Riftworlds.Protobuf.Data.Gamedata.Worlds WorldType { get; }

        string NameLocaTag { get; }
    }
}
