namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Lifts the mask from every open dialog and the popup.
    /// </summary>
    public class UnMaskEverythingAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            TutorialMaskHelper.UnMaskElements(true);
        }
    }
}
