/*
 * Transition context carrying a source string that names what opened the rating popup, such as the
 * daily quest reward flow.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rating
{
    public class RatingContext : TransitionContext
    {
        public string Source;


        public RatingContext(string source)
        {
            this.Source = source;
        }
    }
}
