namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions.Abstract
{
    /// <summary>
    /// How a numeric tutorial condition compares the current value with its required value.
    /// </summary>
    public enum NumericCheckTypes
    {
        Equal,
        GreaterThan,
        GreaterThanOrEqual,
        LessThanOrEqual
    }
}
