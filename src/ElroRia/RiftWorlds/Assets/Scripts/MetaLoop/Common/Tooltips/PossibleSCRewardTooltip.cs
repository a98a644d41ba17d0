using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    /// <summary>
    /// The prefab holds fixed content, so the context is not used.
    /// </summary>
    public class PossibleSCRewardTooltip : AnimatedTooltip<SCRewardEntity>
    {
        protected override void UpdateViewWithContext(SCRewardEntity context)
        {
        }
    }
}
