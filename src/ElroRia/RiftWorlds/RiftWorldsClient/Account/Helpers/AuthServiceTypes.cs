namespace ElroRia.RiftWorlds.RiftWorldsClient.Account.Helpers
{
    /// <summary>
    /// How an account signs in: by the device's id alone, or connected to Facebook.
    /// </summary>
    public enum AuthServiceTypes
    {
        Device,
        Facebook
    }
}
