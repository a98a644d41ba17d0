/*
 * Rules popup for a point event. SetupDialog looks up the labels and the OK button by path, and
 * RegisterView and UnRegisterView attach and remove the close listener. InitializeViewFromCore
 * loads the event through the id in PointEventRulesContext, then its configuration and conditions
 * through the event's ConfigId. It writes the title, the description, two column labels of
 * conditions and points, and the rules. The lookups in SetupDialog must happen before the other
 * two steps use the fields.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventRulesPopup : PopupWithClose
    {
        private BaseLabel titleLabel;
        private BaseLabel descriptionLabel;
        private BaseLabel conditionTitlesLabel;
        private BaseLabel conditionPointsLabel;
        private BaseLabel rulesLabel;
        private BaseButton okButton;
        
        /// <summary>
        /// The paths are relative to the popup root. A renamed object in the prefab leaves its
        /// field unset.
        /// </summary>
        protected override void SetupDialog()
        {
            base.SetupDialog();
            titleLabel = GetUIComponent<BaseLabel>("UICanvas/Background/TitleLabel");
            descriptionLabel = GetUIComponent<BaseLabel>("UICanvas/Background/DescriptionLabel");
            conditionTitlesLabel = GetUIComponent<BaseLabel>("UICanvas/Background/ConditionTitlesLabel");
            conditionPointsLabel = GetUIComponent<BaseLabel>("UICanvas/Background/ConditionPointsLabel");
            rulesLabel = GetUIComponent<BaseLabel>("UICanvas/Background/RulesLabel");
            okButton = GetUIComponent<BaseButton>("UICanvas/Background/OkButton");
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            // The OK button closes the popup the same way as the inherited close path.
            okButton.AddPressedListener(OnPressedClose);
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            // Removes every pressed listener on the button, not only the one added in
            // RegisterView.
            okButton.RemoveAllPressedListeners();
        }

        protected override void InitializeViewFromCore()
        {
            // The popup must be opened with a PointEventRulesContext, because its EventId selects
            // the event.
            PointEventRulesContext context = GetContext<PointEventRulesContext>();
            EventService eventService = ServiceRegistry.Get<EventService>();
            var eventEntity = eventService.GetEvent(Com.Elroria.Riftworlds.Protobuf.Data.Gamedata.GameEventTypes.POINT_BASED_EVENT,
                context.EventId);
            PointEventConfigurationService configService = ServiceRegistry.Get<PointEventConfigurationService>();
            // Configuration and conditions are keyed by the event's ConfigId, not by the event id.
            EventConfigurationVO eventConfig = configService.GetEventConfiguration(eventEntity.ConfigId);
            IReadyOnlyList<EventConditionVO> eventConditions = configService.GetEventConditions(eventEntity.ConfigId);
            // The title key takes the already localized event title as its argument. The
            // description is passed as a key to be localized by the label.
            titleLabel.SetLabel("pointevent_rules_popup_title",
                global::Core.Localization.Localize.Text(eventConfig.EventTitle));
            descriptionLabel.SetLabel(eventConfig.EventDescription);

            // Two parallel texts build the condition titles and points line by line. Line i in
            // each label belongs to the same condition.
            LocalizableText conditionTitleText = new LocalizableText();
            LocalizableText conditionPointsText = new LocalizableText();
            for (int i = 0; i < eventConditions.Count; i++)
            {
                var eventCondition = eventConditions[i];
                conditionTitleText.Add(eventCondition.Description);
                conditionPointsText.Add(eventCondition.AdditionalDescription);
                // Adds a newline only between entries, so no trailing blank line remains. Three
                // conditions give three lines with two breaks, and an empty list gives empty text.
                if (i != eventConditions.Count - 1)
                {
                    conditionTitleText.Add(Environment.NewLine);
                    conditionPointsText.Add(Environment.NewLine);
                }
            }

            conditionTitlesLabel.SetLabel(conditionTitleText);
            conditionPointsLabel.SetLabel(conditionPointsText);

            // Rules are joined the same way, one rule per line with no trailing break.
            LocalizableText rules = new LocalizableText();
            for (int i = 0; i < eventConfig.Rules.Count; i++)
            {
                var rule = eventConfig.Rules[i];
                rules.Add(rule);
                if (i != eventConfig.Rules.Count - 1)
                {
                    rules.Add(Environment.NewLine);
                }
            }
                
            rulesLabel.SetLabel(rules);
        }
    }
}
