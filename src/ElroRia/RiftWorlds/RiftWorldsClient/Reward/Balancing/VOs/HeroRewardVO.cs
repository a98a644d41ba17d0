namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs
{
    /// <summary>
    /// The hero a reward gives, by its configuration id, and its stars once granted.
    /// </summary>
    public class HeroRewardVO
    {
        public int ConfigId;
        public int StarLevel;
    }
}
