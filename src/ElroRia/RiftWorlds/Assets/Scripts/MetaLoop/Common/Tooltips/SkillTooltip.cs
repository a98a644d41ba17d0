/*
 * Tooltip prefab script that shows a skill's localized name and description. Enhancement skills
 * also pass their level-1 buff amount to the description as a percentage. Other categories use the
 * plain description tag.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    public class SkillTooltip : AnimatedTooltip<SkillConfigurationVO>
    {
        private BaseLabel skillNameLabel;
        private BaseLabel skillDescriptionLabel;

        protected override void Awake()
        {
            base.Awake();

            skillNameLabel = GetUIComponent<BaseLabel>("NameLabel");
            skillDescriptionLabel = GetUIComponent<BaseLabel>("DescriptionLabel");
        }

        protected override void UpdateViewWithContext(SkillConfigurationVO context)
        {
            skillNameLabel.SetLabel(context.NameLocaTag);

            LocalizableText skillDescription;

            if (context.Category == SkillCategory.Enhancement)
            {
                var buffBalancing = context.ReactData.GetBalancing<BuffBalancing>();
                // SetLevel(1) is called on the balancing fetched from ReactData before BuffAmount
                // is read, so the tooltip always describes level 1.
                buffBalancing.SetLevel(1);

                // The arithmetic treats BuffAmount as a multiplier: 1.25 becomes (1.25 - 1) * 100
                // = 25 for the description.
                float buffAmountText = (buffBalancing.BuffAmount - 1) * 100;

                skillDescription = new LocalizableText(context.DescriptionLocaTag, buffAmountText);
            }
            else
            {
                skillDescription = new LocalizableText(context.DescriptionLocaTag);
            }

            skillDescriptionLabel.SetLabel(skillDescription);
        }
    }
}
