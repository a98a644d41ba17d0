namespace ElroRia.RiftWorlds.GeneralUtilities
{
    /// <summary>
    /// The values a skill's balancing changes: a hero attribute, or a plain number.
    /// </summary>
    public enum ModifiableValueTypes
    {
        FLOAT,
        BasePercentOfMax,
        MaxHP,
        Attack,
        Damage,
        DamageResistance,
        MagicResistance,
        CriticalHitRate,
        MovementSpeed
    }
}
