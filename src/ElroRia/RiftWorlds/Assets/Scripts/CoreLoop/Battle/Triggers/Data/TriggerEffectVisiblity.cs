namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data
{
    /// <summary>
    /// Whether a triggered effect hides with its hero's layer (during another hero's ultimate) or always
    /// shows.
    /// </summary>
    public enum TriggerEffectVisiblity
    {
        Normal,
        AlwaysVisible
    }
}
