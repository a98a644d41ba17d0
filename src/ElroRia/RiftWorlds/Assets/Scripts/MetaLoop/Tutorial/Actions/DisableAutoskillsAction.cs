using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Turns the automatic use of the heroes' ultimate skills off, so the tutorial can ask for one.
    /// </summary>
    public class DisableAutoskillsAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            if (ModelRegistry.Get<BattleModel>().AutomaticUltimateSkills)
            {
                SignalRegistry.Get<ToggleAutomaticUltimateSkillUsageSignal>().Dispatch();
            }
        }
    }
}
