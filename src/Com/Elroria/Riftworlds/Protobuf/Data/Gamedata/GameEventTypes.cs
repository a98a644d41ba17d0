namespace Com.Elroria.Riftworlds.Protobuf.Data.Gamedata
{
    /// <summary>
    /// The kinds of timed event, as the server's protocol names them. The game has one kind, the hero
    /// point event, which its screens spell three ways: the three names are one value.
    /// </summary>
    public enum GameEventTypes
    {
        POINT_BASED_EVENT = 0,
        POINT_EVENT = POINT_BASED_EVENT,
        EVENT_HERO = POINT_BASED_EVENT
    }
}
