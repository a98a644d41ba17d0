using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs
{
    /// <summary>
    /// How much a power-up raises a primary effect of a rune of some stars.
    /// </summary>
    [Serializable]
    public class RuneUpgradePrimaryEffectVO
    {
        public RuneEffects Effect;
        public int Stars;
        public float IncreasePerLevel;
    }
}
