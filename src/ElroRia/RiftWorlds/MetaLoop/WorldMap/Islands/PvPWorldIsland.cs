/*
 * Shows the PvP mode as an island, with its world taken from the player's current PvP progress. It
 * only sets the name on initialization and never calls SetWorldLocked, so it keeps the base
 * class's unlocked default.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap.Islands
{
    public class PvPWorldIsland : WorldIsland
    {
        /// <summary>
        /// Null until InitializeViewFromCore runs, so World must not be read before then.
        /// </summary>
        private IWorldEntity worldEntity;
        public override GameModeTypes GameMode => GameModeTypes.PvP;
        public override Worlds World => worldEntity.WorldType;

        public override void InitializeViewFromCore()
        {
            var progress = ServiceRegistry.Get<PvPService>().GetCurrentPlayerProgress();
            worldEntity = progress.World;
            
            SetupWorldName(worldEntity.NameLocaTag);
        }
    }
}
