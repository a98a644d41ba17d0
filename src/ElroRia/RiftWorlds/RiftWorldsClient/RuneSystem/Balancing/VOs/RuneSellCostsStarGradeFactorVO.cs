using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs
{
    /// <summary>
    /// The sell value's factor for a rune's stars.
    /// </summary>
    [Serializable]
    public class RuneSellCostsStarGradeFactorVO
    {
        public int Stars;
        public float Factor;
    }
}
