namespace Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle
{
    /// <summary>
    /// The PvP leagues, as the server's protocol names them, from the lowest up.
    /// </summary>
    public enum PvPLeagues
    {
        _NULL = 0,
        Pvp_TUTORIAL = 1,
        Pvp_BRONZE = 2,
        Pvp_SILVER = 3,
        Pvp_GOLD = 4
    }
}
