namespace ElroRia.RiftWorlds.Audio
{
    /// <summary>
    ///     Available UI sounds that can be played. Please ensure that any new sounds are appended to
    ///     the end of the list otherwise saved user preference may become invalid.
    /// </summary>
    public enum UISounds
    {
        /// <summary>
        /// Negative so that "no sound" stays outside the range of real, persisted sound indices.
        /// </summary>
        None = -1, // Used where we don't want a UI sound
        /// <summary>
        /// Explicit numbers pin each sound to its saved value, so reordering lines does not
        /// renumber them.
        /// </summary>
        PositiveClick = 0, // A generic positive button click
        NegativeClick = 1, // A generic negative button click
        SidebarButton = 2,
        SidebarOpen = 3,
        SidebarClose = 4,
        Button = 5, // A big button being clicked
        PlusButton = 6, // The plus button
        NegativeButton = 7, // The negative / cancel button
        ChatOpen = 8, // Chat window opens
        MinimizeQuest = 9, // Quest being minimized
        MaximiseQuest = 10, // Quest being maximized
        Select = 11, // Character selector
        Drag = 12, // On drag and drop - drag started
        /// <summary>
        /// Drop, Switch and Drag describe drag-and-drop outcomes, so swapping them changes what a
        /// player hears for a cancelled versus a successful drop.
        /// </summary>
        Drop = 13, // On drag and drop - drop position already occupied, operation cancelled
        Switch = 14, // On drag and drop - drop position empty, operation successful
        VictoryJingle = 15,
        DefeatJingle = 16,
        WorldMapZoomIn = 17,
        WorldMapZoomOut = 18,
        BattleStart = 19,
        HeroUpgraded = 20,
        /// <summary>
        /// The three rarity tiers of each gacha phase are consecutive, keeping Common, Rare and
        /// Legendary in that order for every group.
        /// </summary>
        GachaSelectionCommon = 21,
        GachaSelectionRare = 22,
        GachaSelectionLegendary = 23,
        GachaIdleLoopCommon = 24,
        GachaIdleLoopRare = 25,
        GachaIdleLoopLegendary = 26,
        GachaAnticipationCommon = 27,
        GachaAnticipationRare = 28,
        GachaAnticipationLegendary = 29,
        GachaExplosion = 30,
        GachaFirework = 31,
        RuneEquipped = 32,
        RuneUnequipped = 33,
        RuneUpgradeSuccess = 34,
        RuneUpgradeFailed = 35,
        ToastPopup = 36,
        RewardInboxClicked = 37,
        OpenChest = 38,
        QuestLogClicked = 39,
        CollectReward = 40,
        /// <summary>
        /// The newest entry is last with the highest value; any new sound goes after it with the
        /// next number.
        /// </summary>
        RuneUpgradeAnticipation = 41
    }
}
