namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces
{
    /// <summary>
    /// Something in battle that damage can kill.
    /// </summary>
    public interface IDamagable
    {
        bool IsAlive { get; }
    }
}
