namespace ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Enums
{
    /// <summary>
    /// The notification badges the server counts: new heroes, gacha rewards, runes to equip and hero
    /// skills to look at.
    /// </summary>
    public enum Tags
    {
        REWARD_HEROES,
        REWARD_GACHA,
        BattleLoop_EquipRune,
        HeroesSkills
    }
}
