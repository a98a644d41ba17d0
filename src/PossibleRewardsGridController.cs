/*
 * Reward-item grid that adds nothing to ScrollGridController's behaviour.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.Common;

public class PossibleRewardsGridController : ScrollGridController<BaseRewardListItem>
{
}
