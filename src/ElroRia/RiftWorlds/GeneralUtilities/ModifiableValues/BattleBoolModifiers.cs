namespace ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues
{
    /// <summary>
    /// The sources that can switch a hero's battle flag on.
    /// </summary>
    public enum BattleBoolModifiers
    {
        Buff,
        Effect,
        FinisherIsProcessing
    }
}
