namespace Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata
{
    /// <summary>
    /// The stats a rune's effects raise, as the server's protocol names them: flat values, or a percent
    /// of the hero's stat for the _PERCENT ones.
    /// </summary>
    public enum RuneEffects
    {
        _NULL = 0,
        HIT_POINTS = 1,
        HIT_POINTS_PERCENT = 2,
        ATTACK_DAMAGE = 3,
        ATTACK_DAMAGE_PERCENT = 4,
        ABILITY_POWER = 5,
        DEFENSE = 6,
        RESISTANCE = 7,
        ATTACK_SPEED = 8,
        CRITICAL_CHANCE = 9,
        CRITICAL_DAMAGE = 10
    }
}
