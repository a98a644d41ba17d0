using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs
{
    /// <summary>
    /// A tutorial group's progress: how many steps it has and the step it is at; at NumberOfSteps it is
    /// finished.
    /// </summary>
    public class TutorialStepVO
    {
        public TutorialGroups Group;
        public int NumberOfSteps;
        public int CurrentStep;
    }
}
