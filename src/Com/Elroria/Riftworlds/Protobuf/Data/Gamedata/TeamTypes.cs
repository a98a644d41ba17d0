namespace Com.Elroria.Riftworlds.Protobuf.Data.Gamedata
{
    /// <summary>
    /// What a team of the player's is for, as the server's protocol names it.
    /// </summary>
    public enum TeamTypes
    {
        Player = 0,
        Battle = 1,
        PvP = 2
    }
}
