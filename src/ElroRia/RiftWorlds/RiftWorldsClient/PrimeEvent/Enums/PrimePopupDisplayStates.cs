namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums
{
    /// <summary>
    /// Whether a prime offer's popup has opened by itself yet during the offer.
    /// </summary>
    public enum PrimePopupDisplayStates
    {
        PRIME_POPUP_NOT_DISPLAYED,
        PRIME_POPUP_DISPLAYED
    }
}
