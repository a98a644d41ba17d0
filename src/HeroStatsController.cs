/*
 * Writes a hero's level, XP and stats into labels found under fixed child paths in Awake. SetXp
 * builds a localized level line with a coloured current level and a smaller grey "/max" part, then
 * sets the XP bar fill. SetHeroStats writes eight stats, and Speed is not shown. Each stat shows
 * the first value in white and, when the second value differs, a green " +difference" after it.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails;
using ElroRia.RiftWorlds.UI;

public class HeroStatsController : BaseUI
{
    private BaseLabel xpText;
    private HeroXPBar xpBar;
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
        this.xpText = this.GetUIComponent<BaseLabel>("TopStatsContainer/Column1Container/Level/LevelText");
        this.xpBar = this.GetUIComponent<HeroXPBar>("TopStatsContainer/Column1Container/Level/XPBar");

        this.damagePerAttackText = this.GetUIComponent<BaseLabel>("BottomStatsContainer/Column1Container/DamagePerAttack/DamagePerAttackText");
        this.attackSpeedText = this.GetUIComponent<BaseLabel>("BottomStatsContainer/Column1Container/AttackSpeed/AttackSpeedText");
        this.critRateText = this.GetUIComponent<BaseLabel>("BottomStatsContainer/Column1Container/CriticalRate/Text");
        this.critDamageText = this.GetUIComponent<BaseLabel>("BottomStatsContainer/Column1Container/CriticalDamage/Text");

        this.defenseText = this.GetUIComponent<BaseLabel>("BottomStatsContainer/Column2Container/Defense/DefenseText");
        this.healthText = this.GetUIComponent<BaseLabel>("BottomStatsContainer/Column2Container/Hitpoints/HitpointsText");
        this.abilityPowerText = this.GetUIComponent<BaseLabel>("BottomStatsContainer/Column2Container/AbilityPower/AbilityPowerText");
        this.resistanceText = this.GetUIComponent<BaseLabel>("BottomStatsContainer/Column2Container/Resistance/Text");
    }

    public void SetXp(int currentLevel, int maxLevel, float levelPercent)
    {
        // The current level is coloured before localizing and is passed with the max level as
        // arguments to the "herostat_xp" text.
        string levelText = Core.Localization.Localize.Text("herostat_xp", RichTextPurfler.Colorize("FFE95A", currentLevel.ToString()), maxLevel.ToString());
        // Finds "/max" in the localized string and wraps it in a smaller size and grey colour. For
        // example, level 12 of 30 restyles "/30". If the localized text has no exact "/30",
        // nothing is changed.
        levelText = levelText.Replace("/" + maxLevel.ToString(), RichTextPurfler.Size(-10, RichTextPurfler.Colorize("B1B1B1", "/" + maxLevel.ToString())));
        this.xpText.SetLabel(levelText);
        this.xpBar.SetValue(levelPercent);
    }

    public void SetHeroStats(HeroStatsDisplayVO heroStats, HeroStatsDisplayVO heroStatsWithRunes)
    {
        // The first VO supplies the shown value, and the second supplies the value that the
        // difference is measured against.
        this.CreateStatString(this.healthText, "herostat_health", heroStats.HitPoints, heroStatsWithRunes.HitPoints);
        this.CreateStatString(this.damagePerAttackText, "herostat_damageperattack", heroStats.DamagePerAttack, heroStatsWithRunes.DamagePerAttack);
        this.CreateStatString(this.abilityPowerText, "herostat_abilitypower", heroStats.AbilityPower, heroStatsWithRunes.AbilityPower);
        this.CreateStatString(this.attackSpeedText, "herostat_attackinterval", heroStats.AttackSpeed, heroStatsWithRunes.AttackSpeed);
        this.CreateStatString(this.defenseText, "herostat_defense", heroStats.Defense, heroStatsWithRunes.Defense);
        this.CreateStatString(this.resistanceText, "herostat_resistance", heroStats.Resistance, heroStatsWithRunes.Resistance);
        this.CreateStatString(this.critRateText, "herostat_critrate", heroStats.CritRate, heroStatsWithRunes.CritRate);
        this.CreateStatString(this.critDamageText, "herostat_critdmg", heroStats.CritDamage, heroStatsWithRunes.CritDamage);
    }

    private void CreateStatString(BaseLabel label, string textId, float oldValue, float newValue)
    {
        string oldValueText = RichTextPurfler.Colorize(UnityEngine.Color.white, oldValue.ToString());
        // Example: 100 and 120 give a difference of 20, so the label reads a white "100" followed
        // by a green " +20". Equal values add no suffix.
        float difference = newValue - oldValue;
        if (difference != 0)
        {
            oldValueText += RichTextPurfler.Colorize("50CE60", " +" + difference.ToString());
        }
        // The coloured value string is passed as the argument to the localized stat text.
        label.SetLabel(textId, oldValueText);
    }
}
