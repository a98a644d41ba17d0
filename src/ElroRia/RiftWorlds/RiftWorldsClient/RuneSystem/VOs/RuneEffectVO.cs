using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs
{
    /// <summary>
    /// One effect of a rune: the stat it raises and by how much.
    /// </summary>
    public class RuneEffectVO
    {
        public RuneEffects EffectType;
        public float EffectValue;
    }
}
