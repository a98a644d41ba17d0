namespace ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums
{
    /// <summary>
    /// Kinds of toast notice, each with its background and icon in the toast sprite collection.
    /// </summary>
    public enum ToastPopupTypes
    {
        NewInGameStoreItems
    }
}
