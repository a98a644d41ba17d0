namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers
{
    /// <summary>
    /// The states of a hero's animator. Each name is also the animator state it plays
    /// (HeroAnimationStateHash hashes the names), so they must match the animator controllers.
    /// </summary>
    public enum HeroAnimationStates : byte
    {
        Idle,
        Move,
        PreAttack,
        LoopAttack,
        PostAttack,
        Stun,
        Birth,
        Death
    }
}
