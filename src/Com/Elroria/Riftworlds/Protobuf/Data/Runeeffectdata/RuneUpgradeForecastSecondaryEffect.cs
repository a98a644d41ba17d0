namespace Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata
{
    /// <summary>
    /// What a rune's power-up does to its secondary effects: adds a new one or raises one it has.
    /// </summary>
    public enum RuneUpgradeForecastSecondaryEffect
    {
        NEW_SECONDARY = 0,
        UPDATE_EXISTING = 1
    }
}
