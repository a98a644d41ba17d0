/*
 * Fills a block of labels with a hero's localized name and eight combat stats. Awake looks up each
 * label by its path under this object, so the paths must match the prefab hierarchy. SetHero reads
 * the name tag from the hero configuration and passes each stat, as an integer from
 * HeroAttributeHelper, through SetStatLabel, which pairs a localization tag with the value
 * rendered in white rich text.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Gacha
{
	public class GachaHeroStatsPanel : BaseUI
	{
		private BaseLabel nameText;

		private BaseLabel healthText;

		private BaseLabel damagePerAttackText;

		private BaseLabel attackSpeedText;

		private BaseLabel defenseText;

		private BaseLabel abilityPowerText;

		private BaseLabel resistanceText;

		private BaseLabel critRateText;

		private BaseLabel critDamageText;

		protected override void Awake()
		{
			base.Awake();
			nameText = GetUIComponent<BaseLabel>("TopContainer/Column1Container/HeroName/HeroNameText");
			healthText = GetUIComponent<BaseLabel>("TopContainer/Column2Container/HitPoints/HitPointsText");
			damagePerAttackText = GetUIComponent<BaseLabel>("StatsLayout/Column1Container/DamagePerAttack/DamagePerAttackText");
			attackSpeedText = GetUIComponent<BaseLabel>("StatsLayout/Column1Container/AttackSpeed/AttackSpeedText");
			critRateText = GetUIComponent<BaseLabel>("StatsLayout/Column1Container/CriticalRate/Text");
			critDamageText = GetUIComponent<BaseLabel>("StatsLayout/Column1Container/CriticalDamage/Text");
			defenseText = GetUIComponent<BaseLabel>("StatsLayout/Column2Container/Defense/DefenseText");
			healthText = GetUIComponent<BaseLabel>("StatsLayout/Column2Container/Hitpoints/HitpointsText");
			abilityPowerText = GetUIComponent<BaseLabel>("StatsLayout/Column2Container/AbilityPower/AbilityPowerText");
			resistanceText = GetUIComponent<BaseLabel>("StatsLayout/Column2Container/Resistance/Text");
		}

		/// <summary>
		/// configId only selects the name; the stats come from the caller, so both arguments must
		/// describe the same hero.
		/// </summary>
		public void SetHero(int configId, HeroStatsVO heroStats)
		{
			HeroConfigurationVO heroConfiguration = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(configId);
			nameText.SetLabel(heroConfiguration.NameLocaTag);
			// Each call passes a loca tag, the stat value and the target label; for example, a
			// hitpoints value of 1200 reaches the label as "1200" wrapped in white color markup.
			SetStatLabel("herostat_health", HeroAttributeHelper.GetHitpoints(heroStats), healthText);
			SetStatLabel("herostat_damageperattack", HeroAttributeHelper.GetDamagePerAttack(heroStats), damagePerAttackText);
			SetStatLabel("herostat_attackinterval", HeroAttributeHelper.GetAttackSpeed(heroStats), attackSpeedText);
			SetStatLabel("herostat_defense", HeroAttributeHelper.GetDefense(heroStats), defenseText);
			SetStatLabel("herostat_resistance", HeroAttributeHelper.GetResistance(heroStats), resistanceText);
			SetStatLabel("herostat_abilitypower", HeroAttributeHelper.GetAbilityPower(heroStats), abilityPowerText);
			SetStatLabel("herostat_critrate", HeroAttributeHelper.GetCriticalChance(heroStats), critRateText);
			SetStatLabel("herostat_critdmg", HeroAttributeHelper.GetCriticalDamage(heroStats), critDamageText);
		}

		private void SetStatLabel(string statLocaTag, int value, BaseLabel label)
		{
			// The number is converted with plain ToString, so no thousands separators appear, then
			// wrapped in white by RichTextPurfler.Colorize and handed to SetLabel together with
			// the tag.
			label.SetLabel(statLocaTag, RichTextPurfler.Colorize(Color.white, value.ToString()));
		}
	}
}
