namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces
{
    /// <summary>
    /// Marks a skill component that takes balancing data; ReactBalancingHelper finds it by this
    /// interface and feeds each IBalancingUser&lt;T&gt; it implements.
    /// </summary>
    public interface IBalancingUser
    {
    }

    /// <summary>
    /// Takes the balancing of type T for the skill's level. ReactBalancingHelper calls every member
    /// with the balancing as its one argument, so the setter is the only member.
    /// </summary>
    public interface IBalancingUser<T> : IBalancingUser
    {
        T Balancing { set; }
    }
}
