namespace Com.Elroria.Riftworlds.Protobuf.Data.Pve
{
    /// <summary>
    /// The difficulties of a PvE world's zones, easiest first. The files spell some difficulties several
    /// ways; the spellings of one difficulty share its value.
    /// </summary>
    public enum PvEDifficulties
    {
        Easy = 0,
        Difficulty1 = Easy,
        Normal = 1,
        ADVANCED = Normal,
        Hard = 2
    }
}
