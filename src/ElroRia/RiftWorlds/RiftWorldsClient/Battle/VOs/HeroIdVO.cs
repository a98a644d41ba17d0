namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs
{
    /// <summary>
    /// A hero of a battle: its id in the battle and the player's hero id it was made from.
    /// </summary>
    public class HeroIdVO
    {
        public HeroIdVO(int inGameId, long heroId)
        {
            InGameId = inGameId;
            HeroId = heroId;
        }

        public int InGameId { get; private set; }

        public long HeroId { get; private set; }
    }
}
