namespace Com.Elroria.Riftworlds.Protobuf.Data.Gamedata
{
    /// <summary>
    /// How rare a hero is, as the server's protocol names it.
    /// </summary>
    public enum Rarities
    {
        COMMON = 0,
        RARE = 1,
        EPIC = 2,
        LEGENDARY = 3
    }
}
