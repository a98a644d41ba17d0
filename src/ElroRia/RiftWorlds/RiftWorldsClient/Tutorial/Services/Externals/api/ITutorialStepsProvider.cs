using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api
{
    /// <summary>
    /// The tutorials the game runs, each a grouped step with its steps, and each group's number of steps.
    /// </summary>
    public interface ITutorialStepsProvider
    {
        List<BaseTutorialStep> GetTutorials();

        List<TutorialStepVO> GetTutorialStepData();
    }
}
