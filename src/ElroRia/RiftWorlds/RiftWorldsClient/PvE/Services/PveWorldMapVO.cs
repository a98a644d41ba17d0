using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services
{
    /// <summary>
    /// A world of the PvE adventure on the map: the world, its zones (one a difficulty) and whether the
    /// player has reached it. Its active zone is the one of the difficulty the player chose, or, while
    /// that one is locked, the hardest unlocked one.
    /// </summary>
    public class PveWorldMapVO
    {
        private readonly List<IPvEAdventureZoneEntity> zones;

        public PveWorldMapVO(IWorldEntity world, List<IPvEAdventureZoneEntity> zones)
        {
            World = world;
            this.zones = zones;
        }

        public IWorldEntity World { get; private set; }

        public bool Unlocked
        {
            get { return zones.Exists(zone => zone.Unlocked); }
        }

        public IPvEAdventureZoneEntity ActiveZone
        {
            get
            {
                IPvEAdventureZoneEntity chosen = GetZone(ServiceRegistry.Get<PvEProgressService>().CurrentDifficulty);
                if (chosen != null && chosen.Unlocked)
                {
                    return chosen;
                }
                IPvEAdventureZoneEntity hardestUnlocked = zones[0];
                foreach (IPvEAdventureZoneEntity zone in zones)
                {
                    if (zone.Unlocked)
                    {
                        hardestUnlocked = zone;
                    }
                }
                return hardestUnlocked;
            }
        }

        /// <summary>
        /// The zone of a difficulty; null when the world has none.
        /// </summary>
        public IPvEAdventureZoneEntity GetZone(PvEDifficulties difficulty)
        {
            return zones.Find(zone => zone.Difficulty == difficulty);
        }
    }
}
