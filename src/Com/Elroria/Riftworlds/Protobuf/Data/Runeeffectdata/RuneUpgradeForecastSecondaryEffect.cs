namespace Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata
{
    /// <summary>
    /// What a rune's power-up does to its secondary effects: nothing, adds a new one or raises one it has.
    /// </summary>
    public enum RuneUpgradeForecastSecondaryEffect
    {
        _NULL = 0,
        NEW_SECONDARY = 1,
        UPDATE_EXISTING = 2
    }
}
