using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient
{
    /// <summary>
    /// The battle grid's setup: the columns and rows of each team's half, the empty columns between
    /// the halves and the size of a cell.
    /// </summary>
    [Serializable]
    public class BattleGridConfigurationVO
    {
        public int TeamColumns = 4;
        public int Rows = 5;
        public int ColumnsBetweenTeams = 4;
        public float CellWidth = 1f;
        public float CellHeight = 1f;
    }
}
