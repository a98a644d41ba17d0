using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context
{
    /// <summary>
    /// Opens the world map zoomed in on a battle's world, with the battle chosen in the level list.
    /// </summary>
    public class WorldMapContext : TransitionContext
    {
        public WorldMapContext(IBattleEntity battle)
        {
            Battle = battle;
        }

        public IBattleEntity Battle { get; private set; }
    }
}
