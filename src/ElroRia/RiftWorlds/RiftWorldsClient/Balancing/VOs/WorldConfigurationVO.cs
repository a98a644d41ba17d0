using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// A world as configured: which one and the string id of its name.
    /// </summary>
    [Serializable]
    public class WorldConfigurationVO : IWorldEntity
    {
        public Worlds WorldType;
        public string NameLocaTag;

        Worlds IWorldEntity.WorldType
        {
            get { return WorldType; }
        }

        string IWorldEntity.NameLocaTag
        {
            get { return NameLocaTag; }
        }
    }
}
