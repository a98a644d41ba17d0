using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Marks the initial tutorial finished for the player and the server.
    /// </summary>
    public class SetTutorialFinishedAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            ServiceRegistry.Get<TutorialService>().SetTutorialFinished();
        }
    }
}
