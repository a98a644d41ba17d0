using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs
{
    /// <summary>
    /// The cells a hero stands on in the grid, with the hero: the player's hero id and its id in the
    /// battle. INVALID, with no cells, stands for no zone.
    /// </summary>
    public class SpawnZoneVO
    {
        public static readonly SpawnZoneVO INVALID = new SpawnZoneVO(new List<Cell>());

        public SpawnZoneVO(List<Cell> cells)
        {
            Cells = cells;
            HeroId = -1;
            InGameId = -1;
        }

        public List<Cell> Cells { get; private set; }

        public long HeroId { get; set; }

        public int InGameId { get; set; }

        public bool IsOccupied { get; set; }

        public bool IsValid()
        {
            return Cells.Count > 0;
        }
    }
}
