/*
 * List cell for a possible reward; each update sets its image to the sprite the reward item
 * supplies.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.Common;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleSetup
{
	public class PossibleRewardCell : ScrollListCellView<BaseRewardListItem>
	{
		public Image RewardImage;
		
		public override void UpdateView(BaseRewardListItem reward)
		{
			RewardImage.sprite = reward.GetIcon();
		}
	}
}
