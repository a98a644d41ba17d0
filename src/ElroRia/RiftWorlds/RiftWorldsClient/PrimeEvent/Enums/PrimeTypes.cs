namespace ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums
{
    /// <summary>
    /// The two timed offers: Prime Day and Prime Time. The files spell Prime Day two ways; both share its
    /// value.
    /// </summary>
    public enum PrimeTypes
    {
        PrimeDay,
        Day = PrimeDay,
        PrimeTime
    }
}
