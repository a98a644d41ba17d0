using System;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.VOs
{
    /// <summary>
    /// A part of the game and the player level it opens at.
    /// </summary>
    [Serializable]
    public class ContentGateVO
    {
        public ContentGateTypes Type;
        public int UnlockLevel;
    }
}
