// Stand-in for the TUNE (MobileAppTracking) SDK: an event with its attributes.
namespace TuneSDK
{
    /// <summary>
    /// A named event; the game sets its level.
    /// </summary>
    public class TuneEvent
    {
        public string name;
        public int level;

        public TuneEvent(string name)
        {
            this.name = name;
        }
    }
}
