/*
 * Panel that shows a hero's skills through a HeroSkillsController on the same object and attaches
 * tap-and-hold skill tooltips, placed above each element, to that controller's children. The
 * tooltip group collects elements once in Awake, listens only while the panel is enabled, and is
 * rebuilt on each SetHero so the tooltips follow the newly built skill views.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Gacha
{
	public class GachaHeroSkillsPanel : BaseUI
	{
		private HeroSkillsController heroSkillsController;

		private TapAndHoldTooltipGroup<SkillConfigurationVO> skillTooltipGroup;

		protected override void Awake()
		{
			base.Awake();
			heroSkillsController = GetComponent<HeroSkillsController>();
			TooltipConfigVO config = new TooltipConfigVO
			{
				PrefabPath = "Prefabs/Tooltips/SkillTooltip",
				TooltipParent = rectTransform,
				PositionRule = TooltipPositionRules.RelativeToElement,
				AnchoredLocation = TooltipLocations.Above
			};
			skillTooltipGroup = new TapAndHoldTooltipGroup<SkillConfigurationVO>(config, false);
			skillTooltipGroup.AddElementsInParent(heroSkillsController.transform);
		}

		private void OnEnable()
		{
			skillTooltipGroup.Register();
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			skillTooltipGroup.UnRegister();
		}

		public void SetHero(int configId)
		{
			HeroConfigurationService heroConfigurationService = ServiceRegistry.Get<HeroConfigurationService>();
			HeroConfigurationVO heroConfiguration = heroConfigurationService.GetHeroConfiguration(configId);
			heroSkillsController.InitializeViewData(heroConfiguration);
			// Open tooltips are hidden at once and the element list cleared before collecting
			// again, so no tooltip stays bound to a skill view from the previous hero.
			skillTooltipGroup.HideTooltips(instant: true);
			skillTooltipGroup.ClearElements();
			skillTooltipGroup.AddElementsInParent(heroSkillsController.transform);
		}
	}
}
