namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums
{
    /// <summary>
    /// Whom the player fights: the game's waves of enemies or another player's team.
    /// </summary>
    public enum BattleNatures
    {
        AgainstAI,
        AgainstPlayer
    }
}
