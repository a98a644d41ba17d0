namespace ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Helpers
{
    /// <summary>
    /// The game's modes: the PvE adventure, the daily dungeon and PvP. The files spell some modes several
    /// ways; the spellings of one mode share its value.
    /// </summary>
    public enum GameModeTypes
    {
        PvE = 0,
        PVEADVENTURE = PvE,
        PvEAdventure = PvE,
        Dungeon = 1,
        DUNGEON = Dungeon,
        DailyDungeon = Dungeon,
        PvP = 2
    }
}
