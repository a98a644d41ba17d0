namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data
{
    /// <summary>
    /// How a triggered effect is turned: as its target is, or relative to the hero.
    /// </summary>
    public enum TriggerableEffectRotation
    {
        Relative,
        MatchTarget
    }
}
