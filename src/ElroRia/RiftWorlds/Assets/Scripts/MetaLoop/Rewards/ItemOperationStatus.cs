namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards
{
    /// <summary>
    /// How an action on a reward item ended.
    /// </summary>
    public enum ItemOperationStatus
    {
        SUCCESS,
        Removed
    }
}
