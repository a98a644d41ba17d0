/*
 * A skill list cell that stores its skill configuration and shows that skill's icon. It also acts
 * as a tooltip element, exposing the stored configuration as tooltip context, its game object, and
 * a highlight object toggled by SetHighlight. UpdateView writes to the image that Awake looks up,
 * so it needs Awake to have run first.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Quest
{
    using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
    using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
    using ElroRia.RiftWorlds.MetaLoop.Common;
    using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
    using UnityEngine;
    using UnityEngine.UI;

    public class SkillListItemView : ScrollListCellView<SkillConfigurationVO>, ITooltipElementHighlightable, ITooltipElement<SkillConfigurationVO>
    {
        public GameObject TooltipHighlight;
        private Image skillImage;
        /// <summary>
        /// Stays null until the first UpdateView, so TooltipContext returns null before then.
        /// </summary>
        private SkillConfigurationVO skillConfig;

        public SkillConfigurationVO TooltipContext
        {
            get
            {
                return this.skillConfig;
            }
        }

        protected override void Awake()
        {
            base.Awake();

            skillImage = GetUIComponent<Image>("SkillImage");
        }

        public override void UpdateView(SkillConfigurationVO skillData)
        {
            skillConfig = skillData;
            // The icon is looked up by the skill's Id, not by its category.
            skillImage.sprite = AssetsDatabase.SkillIconProvider.GetAsset(skillData.Id);
        }

        public void SetHighlight(bool highlighted)
        {
            this.TooltipHighlight.SetActive(highlighted);
        }

        /// <summary>
        /// Explicit interface implementation that hands the tooltip code this component's own
        /// gameObject.
        /// </summary>
        GameObject ITooltipElement<SkillConfigurationVO>.gameObject
        {
            get
            {
                return this.gameObject;
            }
        }
    }
}
