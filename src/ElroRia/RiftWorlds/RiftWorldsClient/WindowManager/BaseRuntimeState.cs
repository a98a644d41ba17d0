namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager
{
    /// <summary>
    /// What a dialog keeps between two openings, such as the last team shown.
    /// </summary>
    public abstract class BaseRuntimeState
    {
        /// <summary>
        /// Whether the kept state still applies; a state that doesn't is dropped.
        /// </summary>
        public virtual bool IsValid()
        {
            return true;
        }
    }
}
