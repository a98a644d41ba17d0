/*
 * Tutorial action that reports the start of one tutorial group to tracking.
 */
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Tracks that the player started a tutorial.
    /// </summary>
    public class TrackTutorialStartAction : BaseTutorialAction
    {
        /// <summary>
        /// The group to report is fixed at construction.
        /// </summary>
        private readonly TutorialGroups group;

        public TrackTutorialStartAction(TutorialGroups group)
        {
            this.group = group;
        }

        public override void PerformAction()
        {
            // A tracking event is recorded each time the action runs.
            TrackingEventHelper.TrackTutorialStart(group);
        }
    }
}
