/*
 * Fills a rune reward tooltip from configuration. The reward's item id selects a rune drop config,
 * whose set id drives the set name and effect text and whose star bounds become a range label.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    public class PossibleRuneRewardTooltip : AnimatedTooltip<RuneRewardEntity>
    {
        private BaseLabel runeTypeText;
        private BaseLabel setEffectText;
        private BaseLabel starsText;

        protected override void Awake()
        {
            base.Awake();
            
            // The labels are found by name once in Awake; the stars label is looked up as
            // StarsLabel.
            runeTypeText = GetUIComponent<BaseLabel>("RuneTypeText");
            setEffectText = GetUIComponent<BaseLabel>("SetEffectText");
            starsText = GetUIComponent<BaseLabel>("StarsLabel");
        }
        
        protected override void UpdateViewWithContext(RuneRewardEntity context)
        {
            // The reward's item id is used as a rune drop config id, and every later step reads
            // from this config.
            RuneDropConfigVO runeDropConfigVO = ServiceRegistry.Get<RunesConfigurationService>()
.GetRuneDropConfigForId(context.PossibleRewardConfiguration.ItemId);
            
            runeTypeText.SetLabel("level_reward_rune_desc", new LocalizableText(RunesHelper.GetRuneSetNameText(runeDropConfigVO.RuneSetId)));

            RuneSetVO runeSetVo = ServiceRegistry.Get<RuneSetConfigurationService>()
.GetRuneSetFromId(runeDropConfigVO.RuneSetId);
            // When no rune set matches the id, the effect label is hidden and keeps whatever text
            // it had before.
            setEffectText.SetVisible(runeSetVo != null);
            if (runeSetVo != null)
            {
                var description = RunesHelper.GetRuneSetEffectDescription(runeSetVo);
                setEffectText.SetLabel(description);
            }
            

            int minStars = runeDropConfigVO.MinStars;
            int maxStars = runeDropConfigVO.MaxStars;
            // For example, MinStars 3 and MaxStars 5 give the label 3-5, and equal bounds of 4
            // still show 4-4.
            starsText.SetLabel(string.Format("{0}-{1}", minStars, maxStars));
        }
    }
}
