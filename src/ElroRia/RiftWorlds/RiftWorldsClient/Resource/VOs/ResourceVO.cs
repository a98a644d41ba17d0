using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs
{
    /// <summary>
    /// How much of one currency the player has, and for a refilling one (energy) the seconds until it
    /// next grows; 0 when nothing is counting down.
    /// </summary>
    public class ResourceVO
    {
        public ResourceTypes Type;
        public int Amount;
        public float SecondsToNextUpdate;
    }
}
