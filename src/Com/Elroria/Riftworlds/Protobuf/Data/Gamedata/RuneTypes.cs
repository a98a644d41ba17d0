namespace Com.Elroria.Riftworlds.Protobuf.Data.Gamedata
{
    /// <summary>
    /// The rune shapes, one for each of a hero's six rune slots, as the server's protocol names them;
    /// RUNE_TYPES_ALL_ACTIVE stands for all of them.
    /// </summary>
    public enum RuneTypes
    {
        RUNE_TYPES_ALL_ACTIVE = 0,
        RUNE_TYPE_1 = 1,
        RUNE_TYPE_2 = 2,
        RUNE_TYPE_3 = 3,
        RUNE_TYPE_4 = 4,
        RUNE_TYPE_5 = 5,
        RUNE_TYPE_6 = 6
    }
}
