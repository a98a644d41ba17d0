namespace ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers
{
    /// <summary>
    /// The parts of the game that open at a player level. The files spell some parts several ways; the
    /// spellings of one part share its value.
    /// </summary>
    public enum ContentGateTypes
    {
        PVP,
        PvP = PVP,
        PlayerVersusPlayer = PVP,
        Runes,
        BattleRunes,
        RuneSystemMerge,
        Chests,
        PlayerChestSlots,
        Rewards,
        DailyDungeon,
        DailyDungeonShortcutButton,
        HeroDetails,
        HERO_UPGRADE,
        HeroEvolveSlideButton
    }
}
