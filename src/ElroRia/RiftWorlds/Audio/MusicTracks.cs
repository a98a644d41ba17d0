namespace ElroRia.RiftWorlds.Audio
{
    /// <summary>
    /// Available music tracks that can be played. Please ensure that any new tracks are appended to
    /// the end of the list otherwise saved user preference may become invalid.
    /// </summary>
    public enum MusicTracks
    {
        /// <summary>
        /// Sits below zero so it never collides with a real track index saved in preferences.
        /// </summary>
        None = -1, // Used where we don't want a track to play

        /// <summary>
        /// Values are persisted, so existing numbers must never change or be reused.
        /// </summary>
        Meta = 0,
        Battle = 1
    }
}
