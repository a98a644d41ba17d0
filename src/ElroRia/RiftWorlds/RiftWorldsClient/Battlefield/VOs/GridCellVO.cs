using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs
{
    /// <summary>
    /// A cell of a team's grid: its place in the grid and, once the grid stands in the scene, in the
    /// world.
    /// </summary>
    public class GridCellVO
    {
        public GridCellVO(Cell position)
        {
            Position = position;
        }

        public Cell Position { get; private set; }

        public RVector3 WorldPosition { get; set; }
    }
}
