/*
 * Fills the collection with the default tap-and-hold tooltip groups, one per context type. Each
 * group loads its own prefab from the Tooltips resource folder and places the tooltip above its
 * element. Initialize must run before the base collection's Register or AddElementsInParent have
 * anything to forward to. Each call to Initialize appends every group again.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Collections
{
    public class DefaultTooltipCollection : TooltipCollection
    {
        public override void Initialize()
        {
            // One variable is reused, but each block assigns a fresh TooltipConfigVO, so no two
            // groups share a config object.
            TooltipConfigVO config;
            
            //Rune tooltip
            config = new TooltipConfigVO
                {
                    PrefabPath = "Prefabs/Tooltips/RuneTooltip",
                    PositionRule = TooltipPositionRules.RelativeToElement,
                    AnchoredLocation = TooltipLocations.Above
                };
            // Groups are typed by their context, so RuneVO contexts get this prefab, while rune
            // rewards go through the separate RuneRewardEntity group below.
            AddGroup(new TapAndHoldTooltipGroup<RuneVO>(config));
            
            //Ticket tooltip
            config = new TooltipConfigVO
                {
                    PrefabPath = "Prefabs/Tooltips/TicketTooltip",
                    PositionRule = TooltipPositionRules.RelativeToElement,
                    AnchoredLocation = TooltipLocations.Above
                };
            AddGroup(new TapAndHoldTooltipGroup<TicketVO>(config));
            
            //MediumTextTooltip
            config = new TooltipConfigVO
                {
                    PrefabPath = "Prefabs/Tooltips/MediumTextTooltip",
                    PositionRule = TooltipPositionRules.RelativeToElement,
                    AnchoredLocation = TooltipLocations.Above
                };
            // AutoTextTooltipElement builds its own LocalizableText group with its own prefab
            // path, kept apart from this one.
            AddGroup(new TapAndHoldTooltipGroup<LocalizableText>(config));
            
            //PossibleRuneTooltip
            config = new TooltipConfigVO
                {
                    PrefabPath = "Prefabs/Tooltips/PossibleRuneTooltip",
                    PositionRule = TooltipPositionRules.RelativeToElement,
                    AnchoredLocation = TooltipLocations.Above
                };
            // The five reward-entity groups from here on share one layout and differ only in
            // context type and prefab path.
            AddGroup(new TapAndHoldTooltipGroup<RuneRewardEntity>(config));
            
            //PossibleSCTooltip
            config = new TooltipConfigVO
                {
                    PrefabPath = "Prefabs/Tooltips/PossibleSCTooltip",
                    PositionRule = TooltipPositionRules.RelativeToElement,
                    AnchoredLocation = TooltipLocations.Above
                };
            AddGroup(new TapAndHoldTooltipGroup<SCRewardEntity>(config));
            
            //PossibleHCTooltip
            config = new TooltipConfigVO
                {
                    PrefabPath = "Prefabs/Tooltips/PossibleHCTooltip",
                    PositionRule = TooltipPositionRules.RelativeToElement,
                    AnchoredLocation = TooltipLocations.Above
                };
            AddGroup(new TapAndHoldTooltipGroup<HCRewardEntity>(config));
            
            //PossiblePvPEnergyTooltip
            config = new TooltipConfigVO
                {
                    PrefabPath = "Prefabs/Tooltips/PossiblePvPEnergyTooltip",
                    PositionRule = TooltipPositionRules.RelativeToElement,
                    AnchoredLocation = TooltipLocations.Above
                };
            AddGroup(new TapAndHoldTooltipGroup<PvPEnergyRewardEntity>(config));
            
            //PossiblePvEEnergyTooltip
            config = new TooltipConfigVO
                {
                    PrefabPath = "Prefabs/Tooltips/PossiblePvEEnergyTooltip",
                    PositionRule = TooltipPositionRules.RelativeToElement,
                    AnchoredLocation = TooltipLocations.Above
                };
            // Added last, so it comes last in every loop the base collection forwards.
            AddGroup(new TapAndHoldTooltipGroup<PvEEnergyRewardEntity>(config));
        }
    }
}
