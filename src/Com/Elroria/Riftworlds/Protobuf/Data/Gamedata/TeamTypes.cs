namespace Com.Elroria.Riftworlds.Protobuf.Data.Gamedata
{
    /// <summary>
    /// What a team of the player's is for, as the server's protocol names it. The PvE team is named
    /// both Battle and Player.
    /// </summary>
    public enum TeamTypes
    {
        Battle = 1,
        Player = Battle,
        PvP = 2
    }
}
