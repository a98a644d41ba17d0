namespace Com.Elroria.Riftworlds.Protobuf.Data.Gamedata
{
    /// <summary>
    /// The worlds heroes come from and battles take place in, as the server's protocol names them. The
    /// files spell some worlds several ways; the spellings of one world share its value.
    /// </summary>
    public enum Worlds
    {
        NO_WORLD = 0,
        WORLD_1 = 1,
        World_01 = WORLD_1,
        RIFTWORLD_1 = WORLD_1,
        Grassland = WORLD_1,
        World_02 = 2,
        HIVE = World_02,
        ARENA = 3
    }
}
