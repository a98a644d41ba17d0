namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums
{
    /// <summary>
    /// The story characters whose portraits the tutorial and the dialogs show.
    /// </summary>
    public enum Characters
    {
        TRINITY,
        ALM,
        JACK,
        JANNIS,
        SPOTTER_LYNN,
        YUKI,
        ZIV
    }
}
