namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs
{
    /// <summary>
    /// The hero a reward gives, by its configuration id.
    /// </summary>
    public class HeroRewardVO
    {
        public int ConfigId;
    }
}
