namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums
{
    /// <summary>
    /// Kinds of toast notice, each with its background and icon in the toast sprite collection.
    /// No code or data of the game names a kind yet, so there are none.
    /// </summary>
    public enum ToastPopupTypes
    {
    }
}
