namespace Com.Elroria.Riftworlds.Protobuf.Data.Gamedata
{
    /// <summary>
    /// The kinds of timed event, as the server's protocol names them.
    /// </summary>
    public enum GameEventTypes
    {
        POINT_BASED_EVENT = 0,
        POINT_EVENT = 1,
        EVENT_HERO = 2
    }
}
