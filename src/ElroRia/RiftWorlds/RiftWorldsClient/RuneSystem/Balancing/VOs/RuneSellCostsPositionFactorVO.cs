using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs
{
    /// <summary>
    /// The sell value's factor for a rune shape.
    /// </summary>
    [Serializable]
    public class RuneSellCostsPositionFactorVO
    {
        public int RuneType;
        public float Factor;
    }
}
