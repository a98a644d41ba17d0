namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api
{
    /// <summary>
    /// A world of the map: which one, its id, the string id of its name and the path of its island's
    /// prefab.
    /// </summary>
    public interface IWorldEntity
    {
        int Id { get; }

        Com.Elroria.Riftworlds.Protobuf.Data.Gamedata.Worlds WorldType { get; }

        string NameLocaTag { get; }

        string WorldMapAssetPath { get; }
    }
}
