namespace Com.Elroria.Riftworlds.Protobuf.Data.Pve
{
    /// <summary>
    /// How far the player got in a PvE battle, as the server's protocol names it: locked (not reached
    /// yet), open but not won, or won with one to three stars at best. The files spell some states
    /// several ways; the spellings of one state share its value.
    /// </summary>
    public enum PvEBattleProgress
    {
        LOCKED = 0,
        NotStarted = LOCKED,
        NotPlayed = 1,
        OneStar = 2,
        Won1Star = OneStar,
        TwoStars = 3,
        Won2Star = TwoStars,
        ThreeStars = 4,
        Won3Star = ThreeStars
    }
}
