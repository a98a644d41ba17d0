namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums
{
    /// <summary>
    /// What the team setup screen edits. The files spell PvP two ways; both share its value.
    /// </summary>
    public enum TeamSetupTypes
    {
        TEAM_CAMPAIGN,
        Battle,
        Single,
        PVP,
        PvP = PVP
    }
}
