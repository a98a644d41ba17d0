/*
 * Tooltip prefab script for tickets. It looks up the ticket's gacha configuration by ConfigId and
 * shows its name, its star range and a description.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.UI;
using System;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips
{
    public class TicketTooltip : AnimatedTooltip<TicketVO>
    {
        private BaseLabel nameLabel;
        private BaseLabel starsLabel;
        private BaseLabel descriptionLabel;

        protected override void Awake()
        {
            base.Awake();

            nameLabel = GetUIComponent<BaseLabel>("NameLabel");
            starsLabel = GetUIComponent<BaseLabel>("StarsLabel");
            descriptionLabel = GetUIComponent<BaseLabel>("DescriptionLabel");
        }

        protected override void UpdateViewWithContext(TicketVO context)
        {
            // The configuration is looked up on every context change rather than cached.
            GachaTicketConfigurationVO configVO = ServiceRegistry.Get<GachaConfigurationService>().GetGachaTicketConfiguration(context.ConfigId);

            nameLabel.SetLabel(configVO.Name);
            // Star range text: for example, MinStars 3 and MaxStars 5 give "3-5".
            starsLabel.SetLabel(String.Format("{0}-{1}",configVO.MinStars,configVO.MaxStars));
            
            // The description tag is the config name plus "_description", with SoftCurrencyCost as
            // its argument.
            var descriptionLocaText = new LocalizableText(string.Format("{0}_description",configVO.Name), configVO.SoftCurrencyCost);
            descriptionLabel.SetLabel(descriptionLocaText);
        }
    }
}
