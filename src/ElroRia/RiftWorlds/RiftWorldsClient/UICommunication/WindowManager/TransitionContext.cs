namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager
{
    /// <summary>
    /// What a dialog, popup or scene is opened with. A dialog opened with clearStack closes every dialog
    /// before it, so back can't return to them.
    /// </summary>
    public class TransitionContext
    {
        public TransitionContext() : this(false)
        {
        }

        public TransitionContext(bool clearStack)
        {
            ClearStack = clearStack;
        }

        public bool ClearStack { get; private set; }
    }
}
