namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs
{
    /// <summary>
    /// One team's half of the battle grid: its columns and rows of cells.
    /// </summary>
    public class TeamGridVO
    {
        public TeamGridVO(GridCellVO[,] gridCells)
        {
            GridCells = gridCells;
        }

        public GridCellVO[,] GridCells { get; private set; }

        public int Width
        {
            get { return GridCells.GetLength(0); }
        }

        public int Height
        {
            get { return GridCells.GetLength(1); }
        }
    }
}
