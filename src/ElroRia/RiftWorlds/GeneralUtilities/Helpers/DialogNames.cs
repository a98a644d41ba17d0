namespace ElroRia.RiftWorlds.GeneralUtilities.Helpers
{
    /// <summary>
    /// The game's dialogs. Names that the code spells several ways for one dialog share its value.
    /// BattleResult, the result screen of a battle, is opened by the client that receives the result.
    /// </summary>
    public enum DialogNames
    {
        None,
        HomeScreen,
        home = HomeScreen,
        ADVENTURE,
        StoryMap = ADVENTURE,
        PVE_DIALOG = ADVENTURE,
        Map02 = ADVENTURE,
        BattleSetup,
        TeamSetup,
        Team = TeamSetup,
        HERO_ROSTER = TeamSetup,
        FORMATION = TeamSetup,
        HeroDetails,
        Quests_HeroDetails = HeroDetails,
        RUNES = HeroDetails,
        HeroUpgrade,
        UPGRADES = HeroUpgrade,
        GACHA,
        Gacha = GACHA,
        Shop,
        GEMSHOP = Shop,
        PostShop = Shop,
        REWARD_INBOX,
        RewardInbox = REWARD_INBOX,
        QUESTS,
        POINT_EVENT,
        PVP_LOBBY,
        LeaderboardPvP,
        LBPvPBoard = LeaderboardPvP,
        PVE_INGAME_UI_DIALOG,
        BattleScene,
        PLAYGROUND_INGAME_UI_DIALOG,
        Credits,
        RewardPopupDialog,
        BattleIntroText,
        STORY,
        SOULFORGE,
        BattleResult
    }
}
