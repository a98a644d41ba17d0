namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Enums
{
    /// <summary>
    /// What earns an event's points: a won PvE battle or a won PvP battle.
    /// </summary>
    public enum EventConditionTypes
    {
        PVE_BATTLE_WON,
        PVP_BATTLE_WON
    }
}
