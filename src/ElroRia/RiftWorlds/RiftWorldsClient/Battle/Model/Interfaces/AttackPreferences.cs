namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// Which targets an attacker picks first: none in particular, the closest, or melee heroes.
    /// </summary>
    public enum AttackPreferences
    {
        None,
        Closest,
        Melee
    }
}
