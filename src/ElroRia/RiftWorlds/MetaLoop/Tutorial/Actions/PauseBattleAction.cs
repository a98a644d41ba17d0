/*
 * Tutorial action that sets the battle's paused state through the ITimeScaleProvider bound at
 * startup, looked up each time it runs: isActive true pauses, false lets time run.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Pauses the battle's time, or lets it run again.
    /// </summary>
    public class PauseBattleAction : BaseTutorialAction
    {
        private readonly bool isActive;

        public PauseBattleAction(bool isActive)
        {
            this.isActive = isActive;
        }

        public override void PerformAction()
        {
            ExternalDependenciesRegistry.Get<ITimeScaleProvider>().SetPaused(isActive);
        }
    }
}
