namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs
{
    /// <summary>
    /// A heal of a hero: who gave it (the healer, or the one its health was drawn from), and how much
    /// health it gives back.
    /// </summary>
    public class HealVO
    {
        public int SourceId;
        public int TargetId;
        public float HealAmount;
    }
}
