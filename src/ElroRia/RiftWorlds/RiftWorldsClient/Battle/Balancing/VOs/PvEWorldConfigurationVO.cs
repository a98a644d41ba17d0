using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.VOs
{
    /// <summary>
    /// A world of the PvE adventure; the configuration lists them in the order the player reaches them.
    /// </summary>
    [Serializable]
    public class PvEWorldConfigurationVO
    {
        public Worlds World;
    }
}
