namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums
{
    /// <summary>
    /// The parts of the tutorial: the initial tutorial, its download checks, the teachings and the PvE
    /// story, each a group of steps the server keeps the progress of; other screens ask whether
    /// StartingGear and GAMEPLAY are finished.
    /// </summary>
    public enum TutorialGroups
    {
        None,
        StartingGear,
        GAMEPLAY,
        InitialTutorial,
        GUI_TUTORIAL,
        DownloadLastStepInPvEResult,
        DownloadLastStepInPvPHome,
        Teachings,
        Chest_01,
        PvP,
        Upgrade,
        DropingHero,
        MaxLevelTutorial,
        HeroEvolution,
        LOSE,
        Advanced,
        FacebookConnect,
        AUTOSKILL,
        DailyDungeon,
        ManaTutorial,
        Placement,
        PVE_STORY_1_2,
        PVE_STORY_1_7,
        PVE_STORY_2_1,
        PVE_STORY_2_6,
        PVE_STORY_2_7,
        PVE_STORY_3_1,
        PVE_STORY_3_6,
        PVE_STORY_3_7,
        PVE_STORY_4_1,
        PVE_STORY_4_7,
        PVE_STORY_5_1,
        PVE_STORY_5_7,
        PVE_STORY_6_1,
        PVE_STORY_6_7
    }
}
