namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Hides the tutorial's arrow and finger.
    /// </summary>
    public class HidePointerAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            TutorialManager.View.HidePointer();
        }
    }
}
