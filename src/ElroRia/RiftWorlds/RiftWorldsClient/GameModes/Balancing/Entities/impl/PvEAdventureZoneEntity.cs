using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Entities.impl
{
    /// <summary>
    /// A zone of the PvE adventure; unlocked once the player can play its first battle.
    /// </summary>
    public class PvEAdventureZoneEntity : ZoneEntity<IPvEAdventureBattleEntity>, IPvEAdventureZoneEntity
    {
        public PvEAdventureZoneEntity(ZoneConfigurationVO configuration) : base(configuration)
        {
        }

        public PvEDifficulties Difficulty
        {
            get { return Configuration.Difficulty; }
        }

        public bool Unlocked
        {
            get { return Battles.Count > 0 && Battles[0].ProgressState != PvEBattleProgress.LOCKED; }
        }
    }
}
