using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Model
{
    /// <summary>
    /// The player's progress through the tutorial. The server keeps whether the player finished the
    /// tutorial; every part of it counts as finished then.
    /// </summary>
    public class TutorialModel : BaseModel
    {
        public bool IsTutorialFinished(TutorialGroups group)
        {
            return ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().TutorialFinished;
        }
    }
}
