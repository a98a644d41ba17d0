namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums
{
    /// <summary>
    /// What the team setup screen edits. The files spell PvP two ways, and the campaign's battle team two
    /// ways (the home screen's heroes open it, with the home button the tutorial points at); each pair
    /// shares its value.
    /// </summary>
    public enum TeamSetupTypes
    {
        TEAM_CAMPAIGN,
        Battle = TEAM_CAMPAIGN,
        Single,
        PVP,
        PvP = PVP
    }
}
