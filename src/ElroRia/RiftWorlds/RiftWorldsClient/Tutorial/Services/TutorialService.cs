using System.Collections.Generic;
using System.Text.Json;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services
{
    /// <summary>
    /// The player's tutorial progress, which TutorialModel holds and the server keeps: it takes the
    /// progress from the player's data, moves a group to a step (SetStep, or the next one on
    /// IncrementTutorialStepSignal) and marks the initial tutorial finished, telling the server each time.
    /// </summary>
    public class TutorialService
    {
        public TutorialService()
        {
            SignalRegistry<TutorialGroups>.Get<IncrementTutorialStepSignal>().AddListener(group =>
                SetStep(group, ModelRegistry.Get<TutorialModel>().GetTutorialStepData(group).CurrentStep + 1));
        }

        /// <summary>
        /// Takes the progress from the player's data ({steps: {group: step}, finished: [group]}); the
        /// tutorials run from then on.
        /// </summary>
        public void SetProgress(JsonElement tutorial)
        {
            Dictionary<TutorialGroups, int> steps = RiftWorldsClientService.Read<Dictionary<TutorialGroups, int>>(tutorial.GetProperty("steps"));
            List<TutorialGroups> finished = RiftWorldsClientService.Read<List<TutorialGroups>>(tutorial.GetProperty("finished"));
            TutorialModel model = ModelRegistry.Get<TutorialModel>();
            model.SetProgress(steps, finished);
            model.AllowTutorialProcessing = true;
        }

        /// <summary>
        /// Moves a group to a step; at its number of steps the group is finished.
        /// </summary>
        public void SetStep(TutorialGroups group, int step)
        {
            TutorialModel model = ModelRegistry.Get<TutorialModel>();
            TutorialStepVO data = model.GetTutorialStepData(group);
            bool finished = step >= data.NumberOfSteps;
            model.SetCurrentStep(group, step);
            if (finished)
            {
                model.SetFinished(group);
            }

            Dictionary<string, object> request = new Dictionary<string, object>
            {
                { "group", group.ToString() },
                { "step", step },
                { "finished", finished }
            };
            ServiceRegistry.Get<RiftWorldsClientService>().Request("tutorialStep", request, answer => { });
        }

        /// <summary>
        /// Marks the initial tutorial finished for the player and the server.
        /// </summary>
        public void SetTutorialFinished()
        {
            ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().TutorialFinished = true;
            ServiceRegistry.Get<RiftWorldsClientService>().Request("tutorialFinished", null, answer => { });
        }
    }
}
