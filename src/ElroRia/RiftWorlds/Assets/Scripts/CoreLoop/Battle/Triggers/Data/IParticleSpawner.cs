using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data
{
    /// <summary>
    /// Spawns the particle effects of triggers and takes each back when it has played.
    /// </summary>
    public interface IParticleSpawner
    {
        void ReleaseEffect(ParticleEffect effect);
    }
}
