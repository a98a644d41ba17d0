using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Model
{
    /// <summary>
    /// The player's progress through the tutorials as the server keeps it: the step each group is at and
    /// the groups finished. Tutorials run only once the progress has come (AllowTutorialProcessing).
    /// </summary>
    public class TutorialModel : BaseModel
    {
        private readonly Dictionary<TutorialGroups, int> currentSteps = new Dictionary<TutorialGroups, int>();
        private readonly HashSet<TutorialGroups> finishedGroups = new HashSet<TutorialGroups>();

        public bool AllowTutorialProcessing { get; set; }

        /// <summary>
        /// Whether the group's steps are all done; a group no tutorial holds has none left to do.
        /// </summary>
        public bool IsTutorialFinished(TutorialGroups group)
        {
            TutorialStepVO data = GetTutorialStepData(group);
            return data == null || data.CurrentStep >= data.NumberOfSteps;
        }

        /// <summary>
        /// Replaces the progress with the server's: the step of each group started and the groups finished.
        /// </summary>
        public void SetProgress(IDictionary<TutorialGroups, int> steps, IEnumerable<TutorialGroups> finished)
        {
            currentSteps.Clear();
            foreach (KeyValuePair<TutorialGroups, int> step in steps)
            {
                currentSteps[step.Key] = step.Value;
            }
            finishedGroups.Clear();
            finishedGroups.UnionWith(finished);
        }

        public void SetCurrentStep(TutorialGroups group, int step)
        {
            currentSteps[group] = step;
        }

        public void SetFinished(TutorialGroups group)
        {
            finishedGroups.Add(group);
        }

        /// <summary>
        /// A group's progress among the tutorials the bound ITutorialStepsProvider gives: a group not started
        /// is at its first step, a finished one at its number of steps. Null for a group the provider lacks.
        /// </summary>
        public TutorialStepVO GetTutorialStepData(TutorialGroups group)
        {
            foreach (TutorialStepVO data in ExternalDependenciesRegistry.Get<ITutorialStepsProvider>().GetTutorialStepData())
            {
                if (data.Group == group)
                {
                    int step;
                    currentSteps.TryGetValue(group, out step);
                    return new TutorialStepVO
                    {
                        Group = group,
                        NumberOfSteps = data.NumberOfSteps,
                        CurrentStep = finishedGroups.Contains(group) ? data.NumberOfSteps : step
                    };
                }
            }
            return null;
        }
    }
}
