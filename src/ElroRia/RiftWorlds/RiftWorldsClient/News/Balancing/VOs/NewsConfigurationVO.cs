using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.News.Balancing.VOs
{
    /// <summary>
    /// One news entry of NewsConfigurationSO, keyed there by its id. No code reads a field of it yet.
    /// </summary>
    [Serializable]
    public class NewsConfigurationVO
    {
    }
}
