/*
 * Registers the two tooltip groups used by level lists, for rune rewards and SCRewardEntity
 * rewards, each with a level-specific prefab shown above the element.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Collections
{
    public class LevelListTooltipCollection : TooltipCollection
    {
        public override void Initialize()
        {
            TooltipConfigVO config;
            
            //Rune tooltip
            config = new TooltipConfigVO
                {
                    PrefabPath = "Prefabs/Tooltips/LevelRuneTooltip",
                    PositionRule = TooltipPositionRules.RelativeToElement,
                    AnchoredLocation = TooltipLocations.Above
                };
            // Uses the same context type as the default collection's rune reward group but a
            // different prefab, and each collection keeps its own group instance.
            AddGroup(new TapAndHoldTooltipGroup<RuneRewardEntity>(config));

            //Soft Currency Tooltip
            config = new TooltipConfigVO
                {
                    PrefabPath = "Prefabs/Tooltips/LevelSCTooltip",
                    PositionRule = TooltipPositionRules.RelativeToElement,
                    AnchoredLocation = TooltipLocations.Above
                };
            AddGroup(new TapAndHoldTooltipGroup<SCRewardEntity>(config));
        }
    }
}
