using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.PvEStory;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    /// <summary>
    /// The tutorials of UnityTutorialStepsProvider in its order but the download check on the PvP home
    /// screen, whose dialog comes with the PvP screens: the start binds this until they build, and then
    /// UnityTutorialStepsProvider in its place.
    /// </summary>
    public class TutorialStepsBeforePvPProvider : ExternalService, ITutorialStepsProvider
    {
        private List<BaseTutorialStep> tutorials;
        private List<TutorialStepVO> tutorialStepData;

        public List<TutorialStepVO> GetTutorialStepData()
        {
            if (tutorialStepData == null)
            {
                tutorialStepData = new List<TutorialStepVO>();
                foreach (BaseTutorialStep tutorial in GetTutorials())
                {
                    tutorialStepData.Add(new TutorialStepVO { Group = tutorial.Group, NumberOfSteps = tutorial.StepCount });
                }
            }
            return tutorialStepData;
        }

        public List<BaseTutorialStep> GetTutorials()
        {
            if (tutorials == null)
            {
                ATutorial[] all =
                {
                    new InitialTutorial(), new DownloadLastStepInPvEResultScreen(),
                    new NewRuneTeachingsTutorial(), new PvPTeachingsTutorial(), new UpgradeTeachingsTutorial(),
                    new DropHeroReminderTutorial(), new HeroMaxLevelTutorial(), new HeroEvolutionTutorial(),
                    new BattleLostTutorial(), new AdvancedDifficultyUnlockedTutorial(), new FacebookConnectTutorial(),
                    new AutoSkillTutorial(), new DailyDungeonTutorial(), new ChestTutorial(), new ManaTutorial(),
                    new PlacementTutorial(),
                    new PvEStory01_02(), new PvEStory01_07(), new PvEStory02_01(), new PvEStory02_06(), new PvEStory02_07(),
                    new PvEStory03_01(), new PvEStory03_06(), new PvEStory03_07(), new PvEStory04_01(), new PvEStory04_07(),
                    new PvEStory05_01(), new PvEStory05_07(), new PvEStory06_01(), new PvEStory06_07()
                };
                tutorials = new List<BaseTutorialStep>();
                foreach (ATutorial tutorial in all)
                {
                    tutorials.Add(tutorial.Root);
                }
            }
            return tutorials;
        }
    }
}
