using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Lets the tutorial manager run only the given tutorial until it is released; without one, it
    /// releases the lock.
    /// </summary>
    public class SetTutorialFlowLockAction : BaseTutorialAction
    {
        private readonly BaseTutorialStep tutorial;

        public SetTutorialFlowLockAction(BaseTutorialStep tutorial = null)
        {
            this.tutorial = tutorial;
        }

        public override void PerformAction()
        {
            TutorialManager.Instance.SetTutorialFlowLock(tutorial);
        }
    }
}
