namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data
{
    /// <summary>
    /// Where a triggered effect or sound plays: at the hero that fired it or at its target.
    /// </summary>
    public enum TriggerLocation
    {
        Hero,
        Target
    }
}
