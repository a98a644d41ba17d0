using System.Collections.Generic;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs
{
    /// <summary>
    /// How the player placed a team's heroes.
    /// </summary>
    public class GridSavedZoneConfigurationVO
    {
        public GridSavedZoneConfigurationVO(List<GridSavedZoneVO> savedZones)
        {
            SavedZones = savedZones;
        }

        public List<GridSavedZoneVO> SavedZones { get; private set; }
    }
}
