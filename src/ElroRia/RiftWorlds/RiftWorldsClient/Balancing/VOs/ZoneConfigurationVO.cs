using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs
{
    /// <summary>
    /// A zone as configured: its id and name, the game mode and world it belongs to, its difficulty (in
    /// the adventure) and its battles by id, in the order they are played.
    /// </summary>
    [Serializable]
    public class ZoneConfigurationVO
    {
        public int Id;
        public string Name;
        public GameModeTypes GameMode;
        public Worlds World;
        public PvEDifficulties Difficulty;
        public int[] BattleIds = new int[0];
    }
}
