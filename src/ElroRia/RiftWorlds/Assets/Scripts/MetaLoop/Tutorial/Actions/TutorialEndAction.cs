using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Ends the initial tutorial at once: finished for the player and the server, its message, pointer
    /// and mask gone.
    /// </summary>
    public class TutorialEndAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            ServiceRegistry.Get<TutorialService>().SetTutorialFinished();
            TutorialManager.View.HideTutorial();
        }
    }
}
