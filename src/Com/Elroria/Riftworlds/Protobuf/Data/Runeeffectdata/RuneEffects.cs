namespace Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata
{
    /// <summary>
    /// The stats a rune's effects raise, as the server's protocol names them.
    /// </summary>
    public enum RuneEffects
    {
        _NULL = 0,
        HEALTH = 1,
        ATTACK = 2,
        DEFENSE = 3,
        SPEED = 4
    }
}
