using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs
{
    /// <summary>
    /// A secondary effect a power-up can add to or raise on a rune of some stars, and by how much.
    /// </summary>
    [Serializable]
    public class RuneUpgradeSecondaryEffectVO
    {
        public RuneEffects Effect;
        public int Stars;
        public float Value;
    }
}
