/*
 * Builds the client's list of tutorials and a per-tutorial summary of group and step count. Both
 * are built lazily on first request and cached in fields for later calls. GetTutorials creates
 * each ATutorial in a fixed order and keeps only its Root step. GetTutorialStepData goes through
 * GetTutorials, so asking for the summary also builds the tutorials. The summary has one entry per
 * tutorial, in the same order.
 */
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
    ///     Provides the primed tutorial steps & step data for the client.
    /// </summary>
    public class UnityTutorialStepsProvider : ExternalService, ITutorialStepsProvider
    {
        /// <summary>
        /// Root steps of the registered tutorials in registration order; null until the first
        /// build.
        /// </summary>
        private List<BaseTutorialStep> tutorials;
        private List<TutorialStepVO> tutorialStepData;

        /// <summary>
        ///     Returns a list of voo's containing the group and the number of steps
        /// </summary>
        public List<TutorialStepVO> GetTutorialStepData()
        {
            // The null check makes this a one-time build, and the same list instance is returned
            // afterwards, so a caller that modifies it changes the cached list.
            if (tutorialStepData == null)
                CreateTutorialStepData();

            return tutorialStepData;
        }

        /// <summary>
        ///     Returns a list of tutorials containing the steps
        /// </summary>
        public List<BaseTutorialStep> GetTutorials()
        {
            if (tutorials == null)
                CreateTutorials();

            return tutorials;
        }

        private void CreateTutorialStepData()
        {
            // The local shadows the field; calling GetTutorials guarantees the tutorials exist
            // before they are summarized. With the 31 tutorials registered below, this loop yields
            // 31 VOs.
            var tutorials = GetTutorials();
            tutorialStepData = new List<TutorialStepVO>();
            for (var i = 0; i < tutorials.Count; i++)
            {
                var tutorial = tutorials[i];
                var vo = new TutorialStepVO();
                // Group and step count are read from the root step held in the tutorials list, not
                // from the ATutorial object.
                vo.Group = tutorial.Group;
                vo.NumberOfSteps = tutorial.StepCount;
                tutorialStepData.Add(vo);
            }
        }

        private void AddTutorial(ATutorial tutorial)
        {
            // Only the root step is stored, and the ATutorial wrapper is dropped. This requires
            // the tutorials list to be allocated already, which CreateTutorials does before any
            // call.
            tutorials.Add(tutorial.Root);
        }

        #region Create tutorials

        private void CreateTutorials()
        {
            // Allocated before the first AddTutorial call, which would otherwise hit a null list.
            // The four calls below fix the order: the initial tutorial, two download checks, 14
            // teachings, then 14 PvE story tutorials.
            tutorials = new List<BaseTutorialStep>();
            CreateInitialTutorial();
            CreateDownloadChecks();
            CreateTeachings();
            CreatePvEStory();
        }

        private void CreateInitialTutorial()
        {
            AddTutorial(new InitialTutorial());
        }

        private void CreateDownloadChecks()
        {
            AddTutorial(new DownloadLastStepInPvEResultScreen());
            AddTutorial(new DownloadLastStepInPvPHomeScreen());
        }

        private void CreateTeachings()
        {
            AddTutorial(new NewRuneTeachingsTutorial());
            AddTutorial(new PvPTeachingsTutorial());
            AddTutorial(new UpgradeTeachingsTutorial());
            AddTutorial(new DropHeroReminderTutorial());
            AddTutorial(new HeroMaxLevelTutorial());
            AddTutorial(new HeroEvolutionTutorial());
            AddTutorial(new BattleLostTutorial());
            AddTutorial(new AdvancedDifficultyUnlockedTutorial());
            AddTutorial(new FacebookConnectTutorial());
            AddTutorial(new AutoSkillTutorial());
            AddTutorial(new DailyDungeonTutorial());
            AddTutorial(new ChestTutorial());
            AddTutorial(new ManaTutorial());
            AddTutorial(new PlacementTutorial());
        }

        private void CreatePvEStory()
        {
            AddTutorial(new PvEStory01_02());
            AddTutorial(new PvEStory01_07());

            AddTutorial(new PvEStory02_01());
            AddTutorial(new PvEStory02_06());
            AddTutorial(new PvEStory02_07());

            AddTutorial(new PvEStory03_01());
            AddTutorial(new PvEStory03_06());
            AddTutorial(new PvEStory03_07());

            AddTutorial(new PvEStory04_01());
            AddTutorial(new PvEStory04_07());

            AddTutorial(new PvEStory05_01());
            AddTutorial(new PvEStory05_07());

            AddTutorial(new PvEStory06_01());
            AddTutorial(new PvEStory06_07());
        }

        #endregion
    }
}
