namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers
{
    /// <summary>
    /// What a hit's damage is reduced by: physical and normal damage by defense, magic damage by
    /// resistance; true damage by nothing.
    /// </summary>
    public enum DamageTypes
    {
        Normal,
        Physical,
        Magic,
        TrueDamage
    }
}
