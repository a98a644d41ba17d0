namespace ElroRia.RiftWorlds.RiftWorldsClient.Settings.Enums
{
    /// <summary>
    /// The graphics quality the player chose in the settings.
    /// </summary>
    public enum GraphicsQualitySettings
    {
        Low,
        High
    }
}
