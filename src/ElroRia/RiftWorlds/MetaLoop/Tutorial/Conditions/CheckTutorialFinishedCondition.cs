/*
 * Met when a current player exists and its TutorialFinished flag is set; a null player counts as
 * unmet.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class CheckTutorialFinishedCondition : BaseTutorialCondition
    {
        public CheckTutorialFinishedCondition()
        {
        }

        public override bool IsConditionFulfilled()
        {
            PlayerService playerService = ServiceRegistry.Get<PlayerService>();
            var player = playerService.GetCurrentPlayer();
            return player != null && player.TutorialFinished;
        }
    }
}
