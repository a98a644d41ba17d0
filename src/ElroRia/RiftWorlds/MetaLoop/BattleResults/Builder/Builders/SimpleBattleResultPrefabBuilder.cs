/*
 * Supplies one fixed prefab path to the battle result dialog builder and accepts every context. A
 * second constructor also sets the inherited render offset.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders
{
    public class SimpleBattleResultPrefabBuilder : ABattleResultPrefabBuilder
    {
        private string prefabPath;

        public SimpleBattleResultPrefabBuilder(string path)
        {
            prefabPath = path;
        }

        public SimpleBattleResultPrefabBuilder(string path, int renderOffset)
        {
            prefabPath = path;
            // The PvP dialog builder passes -1 and -2 here. Every other entry keeps whatever
            // default the base class gives.
            RenderOffset = renderOffset;
        }

        /// <summary>
        /// Returns true for any context, so this builder is never skipped.
        /// </summary>
        public override bool CanUseContext(ResultScreenContext context)
        {
            return true;
        }

        protected override string PrefabPath(ResultScreenContext context)
        {
            return prefabPath;
        }
    }
}
