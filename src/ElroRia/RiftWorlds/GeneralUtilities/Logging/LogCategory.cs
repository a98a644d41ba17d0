namespace ElroRia.RiftWorlds.GeneralUtilities.Logging
{
    /// <summary>
    /// The part of the game a log line comes from; several spellings of one part stand side by side.
    /// </summary>
    public enum LogCategory
    {
        AI,
        ANIMATION,
        AUDIO,
        Ad_NetworkSDK,
        Anim,
        AnimationSystem,
        BATTLE,
        BATTLE_FLOW_CONTROL,
        BUG,
        Battle,
        CLIENT,
        COMMON,
        CORE,
        Camera,
        Client,
        Combat,
        CoreLoop,
        FEATURE_TUTORIAL,
        Gacha,
        Game,
        GameLogic,
        General,
        HERO,
        Loading,
        MetaLoop,
        Payments,
        REACT_BEHAVIOUR,
        RESOURCES,
        SYSTEMS,
        Shop,
        TRACKING,
        TUTORIAL_STEP,
        UI,
        User,
        UserInterface
    }
}
