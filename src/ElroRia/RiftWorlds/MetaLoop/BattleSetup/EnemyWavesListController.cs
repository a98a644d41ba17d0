/*
 * Lists the waves of a battle, one cell per wave, and sizes each cell by the number of enemy rows
 * it needs. The same column count is used for the height and is passed to each cell's inner grid,
 * so layout and height stay the same.
 */
using System.Collections.Generic;
using Core.Localization;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleSetup
{
	public class EnemyWavesListController : ScrollListController<List<IBattleUnitEntity>>
	{
		public EnemyWavesSingleWaveCell SingleTeamCell;

		public int NumberOfColums = 3;

		public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			EnemyWavesSingleWaveCell cellView;
			// A battle with zero or one wave uses the single-wave cell prefab; more waves use the
			// normal one.
			if (data.Count <= 1)
			{
				cellView = scroller.GetCellView(SingleTeamCell) as EnemyWavesSingleWaveCell;
			}
			else
			{
				cellView = scroller.GetCellView(CellView) as EnemyWavesSingleWaveCell;
			}
			cellView.gameObject.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
			cellView.UpdateView(data[dataIndex]);
			cellView.SetSelected(false);
			cellView.EnemyGridController.NumberOfColums = NumberOfColums;
			// The label is given the 1-based wave number and the total wave count.
			cellView.ShowLabel(Localize.Text("battlesetup_wave_label", (dataIndex + 1).ToString(), data.Count.ToString()));
			return cellView;
		}

		public override float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			List<IBattleUnitEntity> list = data[dataIndex];
			// Ceiling division: 7 enemies in 3 columns give 2 full rows plus 1 partial row, so 3
			// rows and 130·3+60 = 450. An empty wave is 60.
			int num = list.Count / NumberOfColums;
			if (list.Count % NumberOfColums > 0)
			{
				num++;
			}
			return (float)(130 * num + 60);
		}
	}
}
