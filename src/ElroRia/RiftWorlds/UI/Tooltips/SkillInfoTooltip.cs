/*
 * Fills a tooltip with a skill's name and description, using two labels found in Awake. The name
 * label takes the skill's name tag directly. Buff skills pass their level 1 buff amount, as a
 * percentage, into the description text, while other skills use the description tag alone.
 */
namespace ElroRia.RiftWorlds.UI.Tooltips
{
    using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
    using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
    using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
    using UnityEngine.UI;

    public class SkillInfoTooltip : BaseUI
    {
        BaseLabel skillNameLabel;
        BaseLabel skillDescriptionLabel;

        protected override void Awake()
        {
            base.Awake();
            this.skillNameLabel = this.GetUIComponent<BaseLabel>("NameLabel");
            this.skillDescriptionLabel = this.GetUIComponent<BaseLabel>("DescriptionLabel");
        }

        public void ShowSkillInfo(SkillConfigurationVO skill)
        {
            this.skillNameLabel.SetLabel(skill.NameLocaTag);

            LocalizableText descriptionLocaText;

            //if its a buff use the generic desc text
            if (skill.Category == RiftWorldsClient.Hero.Helpers.SkillCategory.Buff)
            {
                // Reads the buff's balancing from the skill's ReactData so the amount can be
                // inserted into the text.
                var buffBalancing = skill.ReactData.GetBalancing<Assets.Scripts.CoreLoop.Battle.Balancing.BuffBalancing>();
                // The level is set to 1 before BuffAmount is read, so the tooltip always shows the
                // level 1 figure.
                buffBalancing.SetLevel(1);
                // Turns the amount into a percentage increase. For example, a BuffAmount of 1.25
                // gives (1.25 - 1) * 100 = 25.
                float buffAmountPercent = (buffBalancing.BuffAmount - 1f) * 100f;

                descriptionLocaText = new LocalizableText(skill.DescriptionLocaTag, buffAmountPercent);
            }
            else
            {
                descriptionLocaText = new LocalizableText(skill.DescriptionLocaTag);
            }

            this.skillDescriptionLabel.SetLabel(descriptionLocaText);
        }
    }
}
