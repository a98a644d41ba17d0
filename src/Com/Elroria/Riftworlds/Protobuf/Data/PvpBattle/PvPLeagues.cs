namespace Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle
{
    /// <summary>
    /// The PvP leagues, as the server's protocol names them.
    /// </summary>
    public enum PvPLeagues
    {
        _NULL = 0,
        Pvp_TUTORIAL = 1
    }
}
