using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs
{
    /// <summary>
    /// What a successful power-up gives a rune: the rune after it, and what happens to its secondary
    /// effects.
    /// </summary>
    public class RuneUpgradeForecastVO
    {
        public RuneVO Rune;
        public RuneUpgradeForecastSecondaryEffect SecondaryEffect;
    }
}
