using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services
{
    /// <summary>
    /// The battle grid: the player's half on the left, empty columns, the enemy half on the right, rows
    /// running across. It keeps which zones the placed heroes take (from the spawn and removal signals)
    /// and finds free zones for heroes. Until the grid stands in the scene, a cell's world position is
    /// its place with the grid centred on the battlefield's origin.
    /// </summary>
    public class BattleFieldGridService
    {
        private readonly BattleGridConfigurationVO configuration;
        private readonly BattleFieldGridVO grid;
        private readonly Dictionary<Teams, List<SpawnZoneVO>> occupiedZones = new Dictionary<Teams, List<SpawnZoneVO>>();

        public BattleFieldGridService()
        {
            configuration = ExternalDependenciesRegistry.Get<IGridConfigurationProvider>().BattleGridConfigurationVO;
            grid = new BattleFieldGridVO(new Dictionary<Teams, TeamGridVO>
            {
                { Teams.Player, CreateTeamGrid(0) },
                { Teams.Enemy, CreateTeamGrid(configuration.TeamColumns + configuration.ColumnsBetweenTeams) }
            });
            occupiedZones[Teams.Player] = new List<SpawnZoneVO>();
            occupiedZones[Teams.Enemy] = new List<SpawnZoneVO>();

            BattleFieldModel model = ModelRegistry.Get<BattleFieldModel>();
            model.CellWidth = configuration.CellWidth;
            model.CellHeight = configuration.CellHeight;
            model.BorderWidth = configuration.TeamColumns * configuration.CellWidth;
            model.BorderHeight = configuration.Rows * configuration.CellHeight;

            SignalRegistry.Get<BuildGridSignal>().AddListener(OnBuildGrid);
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().AddListener(OnHeroesSpawned);
            SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().AddListener(OnHeroRemoved);
        }

        /// <summary>
        /// Columns of the whole grid.
        /// </summary>
        public int Width
        {
            get { return 2 * configuration.TeamColumns + configuration.ColumnsBetweenTeams; }
        }

        public int Height
        {
            get { return configuration.Rows; }
        }

        public Teams TeamForSpawnZone(SpawnZoneVO zone)
        {
            return TeamForCell(zone.Cells[0]);
        }

        /// <summary>
        /// The middle of the zone's cells in the world.
        /// </summary>
        public RVector3 GetSpawnLocation(SpawnZoneVO zone)
        {
            RVector3 sum = new RVector3(0, 0, 0);
            for (int i = 0; i < zone.Cells.Count; i++)
            {
                sum = sum + GetGridCell(zone.Cells[i]).WorldPosition;
            }
            return sum * (1f / zone.Cells.Count);
        }

        /// <summary>
        /// The zone of the team's placed hero standing on the cell; INVALID when none does.
        /// </summary>
        public SpawnZoneVO GetZoneFromCell(Cell cell, Teams team)
        {
            List<SpawnZoneVO> zones = occupiedZones[team];
            for (int i = 0; i < zones.Count; i++)
            {
                if (zones[i].Cells.Contains(cell))
                {
                    return zones[i];
                }
            }
            return SpawnZoneVO.INVALID;
        }

        /// <summary>
        /// The zone the placed hero of the id stands on; INVALID when it stands on none.
        /// </summary>
        public SpawnZoneVO GetZoneOfHero(int inGameId)
        {
            foreach (List<SpawnZoneVO> zones in occupiedZones.Values)
            {
                SpawnZoneVO zone = zones.Find(candidate => candidate.InGameId == inGameId);
                if (zone != null)
                {
                    return zone;
                }
            }
            return SpawnZoneVO.INVALID;
        }

        /// <summary>
        /// How far into the field the team's placed heroes stand on average: 0 at the team's own edge of
        /// the grid, 1 at the other team's edge; 0 when none is placed.
        /// </summary>
        public float GetDepthPositionPercent(Teams team)
        {
            List<SpawnZoneVO> zones = occupiedZones[team];
            if (zones.Count == 0 || Width < 2)
            {
                return 0f;
            }
            float column = 0f;
            foreach (SpawnZoneVO zone in zones)
            {
                column += zone.Cells[0].X;
            }
            float depth = column / zones.Count / (Width - 1);
            return team == Teams.Player ? depth : 1f - depth;
        }

        /// <summary>
        /// Whether a zone of rows by columns cells from the cell on would leave the team's half.
        /// </summary>
        public bool OutOfBounds(Cell cell, int rows, int columns, Teams team)
        {
            int firstColumn = FirstColumn(team);
            return cell.X < firstColumn || cell.X + columns > firstColumn + configuration.TeamColumns || cell.Y < 0 || cell.Y + rows > configuration.Rows;
        }

        /// <summary>
        /// The free zone of rows by columns cells nearest to the cell, in the half of the team whose
        /// cells are nearest to it; INVALID when that half has no room.
        /// </summary>
        public SpawnZoneVO GetClosestFreeZone(Cell cell, int rows, int columns)
        {
            return FindFreeZoneIncluding(SpawnZoneVO.INVALID, cell, rows, columns, TeamForCell(cell));
        }

        /// <summary>
        /// The free zone of rows by columns cells in the team's half nearest to the cell, counting the
        /// cells of the given zone as free (a hero moved may land where it stands); INVALID when there
        /// is no room.
        /// </summary>
        public SpawnZoneVO FindFreeZoneIncluding(SpawnZoneVO includedZone, Cell cell, int rows, int columns, Teams team)
        {
            SpawnZoneVO closest = SpawnZoneVO.INVALID;
            int closestDistance = int.MaxValue;
            int firstColumn = FirstColumn(team);
            for (int x = firstColumn; x + columns <= firstColumn + configuration.TeamColumns; x++)
            {
                for (int y = 0; y + rows <= configuration.Rows; y++)
                {
                    int distance = (x - cell.X) * (x - cell.X) + (y - cell.Y) * (y - cell.Y);
                    if (distance < closestDistance && IsFree(x, y, rows, columns, team, includedZone))
                    {
                        closest = CreateZone(x, y, rows, columns);
                        closestDistance = distance;
                    }
                }
            }
            return closest;
        }

        private void OnBuildGrid()
        {
            SignalRegistry<BattleFieldGridVO>.Get<GridBuildFinishedSignal>().Dispatch(grid);
        }

        private void OnHeroesSpawned(InternalList<SpawnZoneVO> zones)
        {
            for (int i = 0; i < zones.Count; i++)
            {
                SpawnZoneVO zone = zones[i];
                Teams team = TeamForSpawnZone(zone);
                zone.IsOccupied = true;
                occupiedZones[team].Add(zone);
                SignalRegistry<Teams, SpawnZoneVO>.Get<GridZoneStateChangedSignal>().Dispatch(team, zone);
            }
        }

        private void OnHeroRemoved(HeroIdVO hero)
        {
            SpawnZoneVO zone = GetZoneOfHero(hero.InGameId);
            if (zone.IsValid())
            {
                Teams team = TeamForSpawnZone(zone);
                occupiedZones[team].Remove(zone);
                zone.IsOccupied = false;
                SignalRegistry<Teams, SpawnZoneVO>.Get<GridZoneStateChangedSignal>().Dispatch(team, zone);
            }
        }

        private bool IsFree(int x, int y, int rows, int columns, Teams team, SpawnZoneVO includedZone)
        {
            for (int column = x; column < x + columns; column++)
            {
                for (int row = y; row < y + rows; row++)
                {
                    SpawnZoneVO zone = GetZoneFromCell(new Cell(column, row), team);
                    if (zone.IsValid() && zone != includedZone)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static SpawnZoneVO CreateZone(int x, int y, int rows, int columns)
        {
            List<Cell> cells = new List<Cell>();
            for (int column = x; column < x + columns; column++)
            {
                for (int row = y; row < y + rows; row++)
                {
                    cells.Add(new Cell(column, row));
                }
            }
            return new SpawnZoneVO(cells);
        }

        private TeamGridVO CreateTeamGrid(int firstColumn)
        {
            GridCellVO[,] cells = new GridCellVO[configuration.TeamColumns, configuration.Rows];
            for (int x = 0; x < configuration.TeamColumns; x++)
            {
                for (int y = 0; y < configuration.Rows; y++)
                {
                    Cell cell = new Cell(firstColumn + x, y);
                    cells[x, y] = new GridCellVO(cell)
                    {
                        WorldPosition = new RVector3((cell.X + 0.5f - Width * 0.5f) * configuration.CellWidth, 0, (cell.Y + 0.5f - Height * 0.5f) * configuration.CellHeight)
                    };
                }
            }
            return new TeamGridVO(cells);
        }

        private GridCellVO GetGridCell(Cell cell)
        {
            Teams team = TeamForCell(cell);
            return grid.TeamsGrid[team].GridCells[cell.X - FirstColumn(team), cell.Y];
        }

        private int FirstColumn(Teams team)
        {
            return team == Teams.Player ? 0 : configuration.TeamColumns + configuration.ColumnsBetweenTeams;
        }

        /// <summary>
        /// The team whose half is nearest to the cell.
        /// </summary>
        private Teams TeamForCell(Cell cell)
        {
            return cell.X < Width / 2 ? Teams.Player : Teams.Enemy;
        }
    }
}
