using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.GeneralUtilities.Filtering;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Filtering
{
    /// <summary>
    /// Lets through the runes of one shape; RUNE_TYPES_ALL_ACTIVE lets every rune through.
    /// </summary>
    public class RuneShapeFilter : IFilter<RuneVO>
    {
        private readonly RuneTypes shape;

        public RuneShapeFilter(RuneTypes shape)
        {
            this.shape = shape;
        }

        public bool Matches(RuneVO rune)
        {
            return shape == RuneTypes.RUNE_TYPES_ALL_ACTIVE || rune.Type == (int)shape;
        }
    }
}
