/*
 * List cell for one integer reward tier, holding a tier label and a reward cell for subclasses to
 * fill.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
	public class PointEventBaseRewardTierView : ScrollListCellView<int>
	{
		protected BaseLabel tierLabel;
		protected PointEventRewardCellView rewardCell;


		/// <summary>
		/// The base Awake runs first, then both widgets are found by their child names.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();

			rewardCell = this.GetUIComponent<PointEventRewardCellView>("RewardCell");
			tierLabel = this.GetUIComponent<BaseLabel>("TierLabel");
		}

		public override void UpdateView(int tier)
		{
		}
	}
}
