namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers
{
    /// <summary>
    /// How a hit is delivered: in close combat, from afar, by an ability or by an effect over time; a heal.
    /// </summary>
    public enum AttackTypes
    {
        Melee,
        Ranged,
        Ability,
        Dot,
        Poison,
        HEAL
    }
}
