namespace Core.Tracking
{
    /// <summary>
    /// The core framework's tracking module: it provides an ITrackingService under the name it is
    /// installed with, one tracker a name.
    /// </summary>
    public class CoreTrackingModule : CoreModule
    {
        public override void Install(string name)
        {
            Modularity.MapService<ITrackingService>(new TrackingService(name), name);
        }
    }
}
