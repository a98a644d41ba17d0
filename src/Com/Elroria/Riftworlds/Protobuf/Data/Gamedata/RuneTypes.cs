namespace Com.Elroria.Riftworlds.Protobuf.Data.Gamedata
{
    /// <summary>
    /// The rune slots (shapes), as the server's protocol names them.
    /// </summary>
    public enum RuneTypes
    {
        RUNE_TYPES_ALL_ACTIVE = 0
    }
}
