/*
 * Tutorial action that passes a fixed group and step to TutorialService on each run. The step goes
 * through unchecked, so its valid range is whatever SetStep accepts.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Moves a tutorial group to a step, which the server keeps.
    /// </summary>
    public class SetTutorialStepAction : BaseTutorialAction
    {
        private readonly TutorialGroups group;
        private readonly int step;

        public SetTutorialStepAction(TutorialGroups group, int step)
        {
            this.group = group;
            this.step = step;
        }

        public override void PerformAction()
        {
            ServiceRegistry.Get<TutorialService>().SetStep(group, step);
        }
    }
}
