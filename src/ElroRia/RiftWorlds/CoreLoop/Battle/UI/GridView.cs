/*
 * Builds one hidden cell object for each cell of each team grid in the battlefield config, keyed
 * by cell position. It then highlights spawn zones and marks their cells occupied. CreateCells
 * must run first, because it creates the dictionary the other methods index. prevZone remembers
 * the last highlighted zone, so a new highlight or ClearHighlight can undo it. Building the grid
 * also writes each cell's world position back into the config's cell VO.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using UnityEngine;
using Object = UnityEngine.Object;
using ElroRia.RiftWorlds.Communication.Manage;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.UI
{
	public class GridView : MonoBehaviour
	{
		private Transform gridTransform;
		private Dictionary<Cell, GridCellGO> cells;
		/// <summary>
		/// INVALID means no zone is currently highlighted.
		/// </summary>
		private SpawnZoneVO prevZone = SpawnZoneVO.INVALID;

		/// <summary>
		/// Replaces the cell dictionary, so a second call drops the lookups for cells created by
		/// the first.
		/// </summary>
		public void CreateCells(BattleFieldGridVO config, Transform gridTransform, float cellHeigh, float cellWidht)
		{
			this.gridTransform = gridTransform;
			cells = new Dictionary<Cell, GridCellGO>();
			foreach (var teamGridKey in config.TeamsGrid)
			{
				CreateTeamGrid(teamGridKey.Key, teamGridKey.Value, cellHeigh, cellWidht);
			}
		}

		public void ClearHighlight()
		{
			// Does nothing when no zone is highlighted, so repeated calls are harmless.
			if (prevZone.IsValid())
			{
				for (int i = 0; i < prevZone.Cells.Count; i++)
				{
					cells[prevZone.Cells[i]].ClearHighlight();
				}
				prevZone = SpawnZoneVO.INVALID;
			}
		}
		
		public void UpdateOccupiedState(SpawnZoneVO zone)
		{
			// Every cell of the zone must exist in the grid, or the dictionary indexer throws.
			for (int i = 0; i < zone.Cells.Count; i++)
			{
				cells[zone.Cells[i]].IsOccupied = zone.IsOccupied;
			}
		}

		public void HighlightZone(SpawnZoneVO zone)
		{
			// When the zone differs from the last one, the old highlight is cleared first; the
			// same zone is highlighted again without clearing.
			if (prevZone != zone)
			{
				ClearHighlight();
			}
			
			for (int i = 0; i < zone.Cells.Count; i++)
			{
				cells[zone.Cells[i]].Highlight();
			}
			prevZone = zone;
		}

		private void CreateTeamGrid(Teams team, TeamGridVO teamGridVO, float cellWidth, float cellHeight)
		{
			GameObject teamParent = new GameObject(team.ToString());
			teamParent.transform.SetParent(gridTransform, false);
			
			for (int i = 0; i < teamGridVO.Width; i++)
			{
				for (int j = 0; j < teamGridVO.Height; j++)
				{
					GameObject prefab = ResourceManager.Get<GameObject>("UI/Grid/Cell");
					GameObject GO = Object.Instantiate(prefab);
					// GridCells is indexed [i, j], with i running across Width and j across
					// Height.
					GridCellVO gridCell = teamGridVO.GridCells[i, j];
					Vector2 pos = new Vector2(gridCell.Position.X, gridCell.Position.Y);
					GO.name = "X:" + pos.x + " Y:" + pos.y;
					GridCellGO gridCellGO = GO.GetComponent<GridCellGO>();
					gridCellGO.transform.SetParent(teamParent.transform, false);
					// Scales grid coordinates by cell size; with cellHeight 1.5 and cellWidth 2,
					// position (2, 3) gives a local position of (3, 0, 6).
					gridCellGO.transform.localPosition = new Vector3(pos.x * cellHeight, 0, pos.y * cellWidth);
					gridCellGO.transform.localScale = new Vector3(cellHeight, cellWidth, 0.1f);
					// Read after parenting and positioning, so the world position stored on the VO
					// reflects the final placement.
					gridCell.WorldPosition = gridCellGO.transform.position.ToRVector3();
					// Add throws on a duplicate key, so cell positions must be unique across all
					// team grids.
					cells.Add(gridCell.Position, gridCellGO);

					// Cells start hidden.
					gridCellGO.gameObject.SetActive(false);
				}
			}
			
			// Only the player team gets a border.
			if (team == Teams.Player)
			{
				GameObject borderPrefab = ResourceManager.Get<GameObject>("UI/Grid/TeamGridBorder");
				GameObject borderGO = Object.Instantiate(borderPrefab);

				BattleFieldModel battleFieldModel = ModelRegistry.Get<BattleFieldModel>();
				borderGO.transform.localScale = new Vector3(battleFieldModel.BorderWidth, 0.1f, battleFieldModel.BorderHeight);
				// Subtracts half a cell from half the grid size, giving the grid's centre relative
				// to the first cell's centre. With Width 4, Height 3 and sizes of 1, the offset is
				// (-1.5, 0, -1), which places the border at (1.5, 0, 1), midway between the cell
				// centres.
				var offset = new Vector3(cellHeight, 0, cellWidth) * 0.5f;
				offset -= new Vector3(teamGridVO.Width * cellHeight, 0, teamGridVO.Height * cellWidth) * 0.5f;

				borderGO.transform.SetParent(teamParent.transform, false);
				borderGO.transform.localRotation = Quaternion.identity;
				borderGO.transform.localPosition = -offset;
			}
		}
	}
}
