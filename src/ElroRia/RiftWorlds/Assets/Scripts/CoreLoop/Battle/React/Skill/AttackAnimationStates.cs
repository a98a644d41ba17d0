namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
    /// <summary>
    /// The steps of one attack's animation, in the order an attack passes them.
    /// </summary>
    public enum AttackAnimationStates
    {
        None,
        PreAttack,
        Apply,
        PostAttack,
        Finished
    }
}
