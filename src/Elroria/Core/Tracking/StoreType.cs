namespace Elroria.Core.Tracking
{
    /// <summary>
    /// The app store a purchase goes through, for tracking.
    /// </summary>
    public enum StoreType
    {
        UNKNOWN,
        GOOGLE_PLAY,
        APPLE_APP_STORE
    }
}
