namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Something a tutorial step does when it activates, completes or meets one of its hooks.
    /// </summary>
    public abstract class BaseTutorialAction
    {
        public abstract void PerformAction();
    }
}
