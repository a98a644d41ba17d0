namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers
{
    /// <summary>
    /// The default attack clips of a hero's animator controller, by clip name.
    /// </summary>
    public enum DefaultHeroAnimationNames
    {
        AnimDefaultPreAttack,
        AnimDefaultPostAttack
    }
}
