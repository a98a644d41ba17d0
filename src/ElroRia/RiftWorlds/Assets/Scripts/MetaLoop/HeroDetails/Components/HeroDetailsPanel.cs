/*
 * Builds the hero detail view from a HeroVO. SetHero looks up the hero's configuration, refills
 * the skill list, and rebuilds the tap-and-hold skill tooltip group over the skill list's
 * children. It then works out the XP fill toward the next level and hands both the base stats and
 * the full stats to the stats controller. Awake resolves the two child controllers and creates the
 * tooltip group, so SetHero needs Awake to have run first. OnEnable and OnDisable register and
 * unregister the group, and OnDestroy disposes it.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.HeroDetails.Components
{
    using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
    using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
    using ElroRia.RiftWorlds.Communication;
    using ElroRia.RiftWorlds.MetaLoop.Helpers;
    using ElroRia.RiftWorlds.MetaLoop.HeroDetails;
    using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
    using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
    using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
    using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
    using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

    public class HeroDetailsPanel : ElroRia.RiftWorlds.UI.BaseUI, IHeroProcessor
    {

        /// <summary>
        /// Shared tooltip group for the skill cells; SetHero refills it and the Unity lifecycle
        /// methods register, unregister and dispose it.
        /// </summary>
        private TapAndHoldTooltipGroup<SkillConfigurationVO> skillTooltipGroup;

        private HeroStatsController heroStatsController;
        private HeroSkillsController heroSkillsController;

        protected override void Awake()
        {
            base.Awake();
            this.heroStatsController = this.GetUIComponent<HeroStatsController>();

            this.heroSkillsController = this.GetUIComponent<HeroSkillsController>("SkillsGroup");

            // Skill tooltips load from this prefab path and are placed above the element they
            // belong to.
            var skillTooltipConfig = new TooltipConfigVO
            {
                PrefabPath = "Prefabs/Tooltips/SkillTooltip",
                PositionRule = TooltipPositionRules.RelativeToElement,
                AnchoredLocation = TooltipLocations.Above
            };

            this.skillTooltipGroup = new TapAndHoldTooltipGroup<SkillConfigurationVO>(skillTooltipConfig, false);
        }

        protected void OnDestroy()
        {
            this.skillTooltipGroup.Dispose();
        }

        public void SetHero(HeroVO hero)
        {
            var heroService = ServiceRegistry.Get<HeroConfigurationService>();
            var heroConfiguration = heroService.GetHeroConfiguration(hero.ConfigId);

            this.heroSkillsController.InitializeViewData(heroConfiguration);

            // Open tooltips are hidden and old elements dropped before collecting new ones. This
            // runs after InitializeViewData, so the group gathers elements from the already
            // refreshed skill list.
            this.skillTooltipGroup.HideTooltips(true);
            this.skillTooltipGroup.ClearElements();
            this.skillTooltipGroup.AddElementsInParent(this.heroSkillsController.transform);


            var dataService = ServiceRegistry.Get<HeroProgressionDataService>();

            // At or above the star value's level cap the bar is drawn full and no XP ratio is
            // computed. For example, a level 30 hero with a cap of 30 gets SetXp(30, 30, 1f).
            if (hero.Level >= dataService.GetMaxLevelForStarValue(hero.StarValue))
            {
                this.heroStatsController.SetXp(hero.Level, dataService.GetMaxLevelForStarValue(hero.StarValue), 1f);
            }
            else
            {
                // Held as float so the division below is floating point and not integer division.
                float currentHeroXp = hero.Xp;
                // The required XP is for the next level. For example, Xp 150 against 600 required
                // gives a fill of 0.25.
                float totalHeroXp = dataService.GetRequiredXP(hero.StarValue, hero.Level + 1);

                var currentXpPercent = currentHeroXp / totalHeroXp;
                this.heroStatsController.SetXp(hero.Level, dataService.GetMaxLevelForStarValue(hero.StarValue), currentXpPercent);
            }

            var heroStatsService = ServiceRegistry.Get<HeroStatsService>();

            var baseHeroStats = heroStatsService.GetBaseHeroStats(hero);
            var heroStatsDisplayVO = this.CreateHeroStatsDisplayVO(baseHeroStats, heroConfiguration);

            // The base stats are shown as the reference value and these full stats as the value
            // the difference is measured against.
            var heroStats = heroStatsService.GetHeroStats(hero);
            var heroStatsWithRunesDisplayVO = this.CreateHeroStatsDisplayVO(heroStats, heroConfiguration);

            this.heroStatsController.SetHeroStats(heroStatsDisplayVO, heroStatsWithRunesDisplayVO);
        }

        private void OnEnable()
        {
            this.skillTooltipGroup.Register();
        }

        protected override void OnDisable()
        {
            this.skillTooltipGroup.HideTooltips(true);
            this.skillTooltipGroup.UnRegister();
        }

        /// <summary>
        /// Maps a stats VO through the HeroAttributeHelper getters. Move speed tier comes from the
        /// configuration's balancing rather than from the stats, so it is the same in both display
        /// VOs built by SetHero.
        /// </summary>
        private HeroStatsDisplayVO CreateHeroStatsDisplayVO(HeroStatsVO heroStats, HeroConfigurationVO selectedHeroConfiguration)
        {
            var heroStatsDisplayVO = new HeroStatsDisplayVO(
                HeroAttributeHelper.GetHitpoints(heroStats),
                selectedHeroConfiguration.Balancing.MoveSpeedTier,
                HeroAttributeHelper.GetDamagePerAttack(heroStats),
                HeroAttributeHelper.GetAbilityPower(heroStats),
                HeroAttributeHelper.GetAttackSpeed(heroStats),
                HeroAttributeHelper.GetDefense(heroStats),
                HeroAttributeHelper.GetResistance(heroStats),
                HeroAttributeHelper.GetCriticalChance(heroStats),
                HeroAttributeHelper.GetCriticalDamage(heroStats)
            );

            return heroStatsDisplayVO;
        }
    }
}
