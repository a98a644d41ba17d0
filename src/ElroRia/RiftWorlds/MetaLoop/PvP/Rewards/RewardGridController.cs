/*
 * Plain scroll grid over reward list items, used by each weekly league row to lay out that
 * league's rewards.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.Common;

namespace ElroRia.RiftWorlds.MetaLoop.PvP.Rewards
{
    public class RewardGridController : ScrollGridController<BaseRewardListItem>
    {
    }
}
