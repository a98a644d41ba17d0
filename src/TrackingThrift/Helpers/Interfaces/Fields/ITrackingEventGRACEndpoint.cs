namespace TrackingThrift.Helpers.Interfaces.Fields
{
    /// <summary>
    /// Marks the tracking event types that go to the GRAC endpoint; the others go to LORBEREL.
    /// </summary>
    public interface ITrackingEventGRACEndpoint
    {
    }
}
