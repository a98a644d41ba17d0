using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs
{
    /// <summary>
    /// Where the player placed a hero: the hero and the cells it stood on.
    /// </summary>
    public class GridSavedZoneVO
    {
        public GridSavedZoneVO(long heroId, List<Cell> cells)
        {
            HeroId = heroId;
            Cells = cells;
        }

        public long HeroId { get; private set; }

        public List<Cell> Cells { get; private set; }
    }
}
