using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs
{
    /// <summary>
    /// The sell value's factor for a rune's level.
    /// </summary>
    [Serializable]
    public class RuneSellCostsStatusFactorVO
    {
        public int Level;
        public float Factor;
    }
}
