using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs
{
    /// <summary>
    /// A rune set: how many of its runes a hero must wear for its bonus, and the bonus.
    /// </summary>
    [Serializable]
    public class RuneSetVO
    {
        public int Id;
        public int RequiredRunes;
        public RuneEffects Effect;
        public float EffectValue;
    }
}
