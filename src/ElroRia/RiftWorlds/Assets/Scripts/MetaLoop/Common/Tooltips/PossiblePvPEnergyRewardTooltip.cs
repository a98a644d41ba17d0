/*
 * Scale-animated tooltip for PvPEnergyRewardEntity contexts; SetContext stores the context but
 * leaves the view unchanged.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    public class PossiblePvPEnergyRewardTooltip : AnimatedTooltip<PvPEnergyRewardEntity>
    {
        protected override void UpdateViewWithContext(PvPEnergyRewardEntity context)
        {
        }
    }
}
