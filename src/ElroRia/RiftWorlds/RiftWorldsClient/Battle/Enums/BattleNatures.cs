namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums
{
    /// <summary>
    /// Whom the player fights: the game's waves of enemies or another player's team. A battle of waves,
    /// as a PvE battle, is one against the game's team.
    /// </summary>
    public enum BattleNatures
    {
        AgainstAI,
        AgainstPlayer,
        WAVE_BATTLE = AgainstAI,
        PvE = AgainstAI,
        Team = AgainstAI
    }
}
