namespace ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums
{
    /// <summary>
    /// The sides of a battle: the player's heroes on the left, the enemy heroes on the right. The other
    /// names are the ones the battle's parts use for the same two sides.
    /// </summary>
    public enum Teams
    {
        Player,
        Enemy,
        Individuals,
        LEFT = Player,
        RIGHT = Enemy,
        Friendlies = Player,
        Enemies = Enemy,
        EnemyTeam = Enemy,
        A = Player,
        ALPHA = Player,
        TEAM_1 = Player,
        One = Player,
        TurnOwner = Player,
        B = Enemy,
        Opponent = Enemy,
        Ally = Player
    }
}
