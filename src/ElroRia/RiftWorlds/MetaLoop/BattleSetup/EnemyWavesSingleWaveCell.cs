/*
 * Shows one wave: its enemies go to the inner grid and its caption goes to the label. The list
 * controller calls UpdateView and ShowLabel separately.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleSetup
{
	public class EnemyWavesSingleWaveCell : ScrollListCellView<List<IBattleUnitEntity>>
	{
		public EnemyGridController EnemyGridController;

		public BaseLabel WaveLabel;

		public override void UpdateView(List<IBattleUnitEntity> data)
		{
			EnemyGridController.UpdateData(data);
		}

		public void ShowLabel(string text)
		{
			WaveLabel.SetLabel(text);
		}
	}
}
