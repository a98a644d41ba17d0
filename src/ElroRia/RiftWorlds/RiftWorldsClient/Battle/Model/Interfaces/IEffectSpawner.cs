using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// What spawned an effect, which takes it back when the effect ends.
    /// </summary>
    public interface IEffectSpawner
    {
        void ReleaseEffect(EffectEntity entity);
    }
}
