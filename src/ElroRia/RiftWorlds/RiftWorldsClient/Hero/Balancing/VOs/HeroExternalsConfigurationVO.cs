using System;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs
{
    /// <summary>
    /// A hero's assets and its size: the model prefab's Resources path, the size and centre of its
    /// bounds, and its scale in the drop phase.
    /// </summary>
    [Serializable]
    public class HeroExternalsConfigurationVO
    {
        public string PathPrefab;
        public RVector3 BoundsSize;
        public RVector3 BoundsOffset;
        public float DropPhaseScalingFactor = 1f;
    }
}
