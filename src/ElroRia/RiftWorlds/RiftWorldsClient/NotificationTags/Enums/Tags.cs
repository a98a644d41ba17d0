namespace ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Enums
{
    /// <summary>
    /// The notification badges: new heroes, gacha rewards, new runes to equip and hero skills to look at.
    /// </summary>
    public enum Tags
    {
        REWARD_HEROES,
        REWARD_GACHA,
        BattleLoop_EquipRune,
        HeroesSkills
    }
}
