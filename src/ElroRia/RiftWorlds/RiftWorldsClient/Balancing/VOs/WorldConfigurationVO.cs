using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// A world as configured: which one, its id, the string id of its name and the path of its island's
    /// prefab.
    /// </summary>
    [Serializable]
    public class WorldConfigurationVO : IWorldEntity
    {
        public Worlds WorldType;
        public string NameLocaTag;
        public string WorldMapAssetPath;

        int IWorldEntity.Id
        {
            get { return (int)WorldType; }
        }

        Worlds IWorldEntity.WorldType
        {
            get { return WorldType; }
        }

        string IWorldEntity.NameLocaTag
        {
            get { return NameLocaTag; }
        }

        string IWorldEntity.WorldMapAssetPath
        {
            get { return WorldMapAssetPath; }
        }
    }
}
