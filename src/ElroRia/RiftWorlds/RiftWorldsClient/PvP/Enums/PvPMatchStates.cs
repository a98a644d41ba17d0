namespace ElroRia.RiftWorlds.RiftWorldsClient.PvP.Enums
{
    /// <summary>
    /// Where the search for a PvP opponent stands.
    /// </summary>
    public enum PvPMatchStates
    {
        MatchMaking,
        Found,
        Aborted
    }
}
