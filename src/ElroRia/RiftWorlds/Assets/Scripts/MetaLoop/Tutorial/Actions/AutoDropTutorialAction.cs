using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Drops the team's heroes where the team's saved layout puts them, as the drop screen's autodrop does.
    /// </summary>
    public class AutoDropTutorialAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            SignalRegistry.Get<LoadSavedGridSignal>().Dispatch();
        }
    }
}
