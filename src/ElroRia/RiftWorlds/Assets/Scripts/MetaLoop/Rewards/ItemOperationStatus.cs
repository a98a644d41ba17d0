namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards
{
    /// <summary>
    /// How an action on a reward item ended. The lists spell a done action, whose item leaves the list,
    /// two ways; both share its value.
    /// </summary>
    public enum ItemOperationStatus
    {
        SUCCESS,
        Removed = SUCCESS
    }
}
