namespace ElroRia.RiftWorlds.GeneralUtilities.Logging
{
    /// <summary>
    /// The log categories the camera's parts write under.
    /// </summary>
    public static class Tags
    {
        public const LogCategory Camera = LogCategory.Camera;
        public const LogCategory CameraAI = LogCategory.Camera;
    }
}
