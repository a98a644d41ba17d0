using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// Spawns the battle components of a skill (projectiles, effects over time) and takes them back.
    /// </summary>
    public interface IBattleComponentSpawner
    {
        void Destroy(BaseBattleComponent component);
    }
}
