namespace ElroRia.RiftWorlds.RiftWorldsClient.Helpers
{
    /// <summary>
    /// The kind of asset a path field of balancing data points at (see AssetPathAttribute).
    /// </summary>
    public enum AssetTypes
    {
        /// <summary>
        /// A prefab or other object loaded as a GameObject.
        /// </summary>
        Prefab,

        /// <summary>
        /// A visual effect prefab spawned in battle.
        /// </summary>
        Effects,

        /// <summary>
        /// A sound effect clip.
        /// </summary>
        SFX,

        /// <summary>
        /// A music track clip.
        /// </summary>
        MUSIC,

        /// <summary>
        /// A prefab of the user interface.
        /// </summary>
        UI_PREFAB
    }
}
