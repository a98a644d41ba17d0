/*
 * Drives the tutorial steps supplied by ITutorialStepsProvider from a single persistent
 * MonoBehaviour. Awake keeps the first instance, loads the steps and calls Initialize. Initialize
 * subscribes to the reload, cheat, late-update and hook signals, unless every step is already
 * finished. Hooks reach HandleHook either by signal or by direct call, and Process runs on each
 * LateUpdateSignal. A step holding the flow lock in exclusiveTutorial becomes the only one
 * processed until the lock is cleared. Once all steps are finished, Process unsubscribes
 * everything.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Enum;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Signals;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.GeneralUtilities.Content;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Signals;
using UnityEngine;
using BaseTutorialStep = ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.BaseTutorialStep;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public class TutorialManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the first manager to run Awake; any later copy destroys itself instead of
        /// replacing it.
        /// </summary>
        public static TutorialManager Instance { get; private set; }
        /// <summary>
        /// Static and created only once by CreateView, so the view outlives DeInitialize and a
        /// later Initialize reuses it.
        /// </summary>
        public static TutorialViewManager View { get; private set; }

        private List<BaseTutorialStep> tutorials;
        private bool tutorialInitialized;
        /// <summary>
        /// When non-null, Process runs only this step; it is set on an Activate hook in HandleHook
        /// or through SetTutorialFlowLock, and cleared by passing null.
        /// </summary>
        private BaseTutorialStep exclusiveTutorial;

        private void Awake()
        {
            tutorialInitialized = false;

            // A second manager is destroyed before it loads steps or subscribes, so each signal is
            // handled by one manager only.
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(this);
            }
            else
            {
                Destroy(gameObject);
                return;
            }
            
            ITutorialStepsProvider tutorialStepsProvider = ExternalDependenciesRegistry.Get<ITutorialStepsProvider>();
            tutorials = tutorialStepsProvider.GetTutorials();

            Initialize();
        }

        private void Initialize()
        {
            // Guards against adding the listeners twice, since RestartTutorial calls this again on
            // a manager that may still be initialized.
            if (tutorialInitialized)
            {
                return;
            }
            
            // With no unfinished step, nothing is subscribed and no view is created; an empty step
            // list counts as finished.
            if (AllTutorialsFinished())
            {
                return;
            }

            //Subscribe to tutorial relevant events
            SignalRegistry.Get<ForceCurrentScreenDataReloadSignal>().AddListener(OnDataReloadSignal);
            SignalRegistry<TutorialGroups>.Get<FinishTutorialCheatSignal>().AddListener(OnFinishTutorialCheatSignal);
            SignalRegistry.Get<LateUpdateSignal>().AddListener(Process);
            SignalRegistry<TutorialHooks>.Get<ExecuteTutorialHookSignal>().AddListener(HandleHookFromSignal);
            CreateView();
            
            tutorialInitialized = true;
        }
        
        private void CreateView()
        {
            if(View == null)
            {
                View = new TutorialViewManager();
                View.InstantiatePrefabs(this.transform);
            }
        }

        private void HandleHookFromSignal(TutorialHooks tutorialHook)
        {
            HandleHook(tutorialHook);
        }

        /// <returns>
        /// True if an action was activated. False if no action was activated (handled nothing).
        /// </returns>
        public bool HandleHook(TutorialHooks tutorialHook)
        {
            //Handle exclusive steps step-first if possible
            for (int i = 0; i < tutorials.Count; i++)
            {
                // The first pass stops at the first step that takes the hook exclusively, so later
                // steps never see it; only an Activate hook also locks the flow to that step.
                if (tutorials[i].HandleExclusiveHook(tutorialHook))
                {
                    if (tutorialHook == TutorialHooks.Activate)
                    {//Lock the tutorial manager until the step has finished
                        SetTutorialFlowLock(tutorials[i]);
                    }

                    return true;
                }
            }

            bool tutorialCompleted = false;

            //Handle every other step action-first
            for (int i = 0; i < tutorials.Count; i++)
            {
                // The second pass offers the hook to every step without stopping. With three steps
                // where only the second returns true, the third is still called and the result is
                // true.
                if (tutorials[i].HandleHook(tutorialHook))
                {
                    tutorialCompleted = true;
                }
            }

            return tutorialCompleted;
        }

        private void DeInitialize()
        {
            // Removes listeners only when Initialize added them, so a second call does nothing;
            // the static View is left in place.
            if (tutorialInitialized)
            {
                SignalRegistry.Get<ForceCurrentScreenDataReloadSignal>().RemoveListener(OnDataReloadSignal);
                SignalRegistry<TutorialGroups>.Get<FinishTutorialCheatSignal>().RemoveListener(OnFinishTutorialCheatSignal);
                SignalRegistry.Get<LateUpdateSignal>().RemoveListener(Process);
                SignalRegistry<TutorialHooks>.Get<ExecuteTutorialHookSignal>().RemoveListener(HandleHookFromSignal);

                tutorialInitialized = false;
            }
        }

        /// <summary>
        /// Resets only the steps whose Group matches; other groups and the flow lock stay as they
        /// are.
        /// </summary>
        public void Reset(TutorialGroups tutorialGroup)
        {
            for (int i = 0; i < tutorials.Count; i++)
            {
                if (tutorials[i].Group == tutorialGroup)
                {
                    tutorials[i].Reset();
                }
            }
        }

        /// <summary>
        /// Leaves any running battle, rewinds the GUI tutorial group to step 0, makes sure the
        /// listeners are attached, then fires QuestProgressChange before Activate.
        /// </summary>
        public void RestartTutorial()
        {
            if (ModelRegistry.Get<BattleModel>().Phase != BattlePhases.NON_BATTLE)
            {//Quit battle if player restarts the game within a battle
                SignalRegistry.Get<QuitBattleSignal>().Dispatch();
            }

            //Start at the beginning of the tutorial
            new SetTutorialStepAction(TutorialGroups.GUI_TUTORIAL, 0).PerformAction();

            // Runs after the rewind: if that left a step unfinished, Initialize no longer returns
            // early and re-adds the listeners removed when the tutorial had finished.
            Initialize();
            //Re-Activate first and second step
            HandleHook(TutorialHooks.QuestProgressChange);
            HandleHook(TutorialHooks.Activate);
        }

        private void Process()
        {
            // While the model disallows processing, the finished check below is skipped too, so
            // the listeners stay attached meanwhile.
            if (!ModelRegistry.Get<TutorialModel>().AllowTutorialProcessing)
            {
                return;
            }

            //Prevent game loop updates while special application states are active that pause the game
            ApplicationStates appState = ModelRegistry.Get<ApplicationStateModel>().ApplicationState;
            if (appState == ApplicationStates.Pause ||
                appState == ApplicationStates.OutOfApp)
            {
                return;
            }

            // Finishing removes Process from LateUpdateSignal itself, so it stops being called
            // until Initialize runs again.
            if (AllTutorialsFinished())
            {
                DeInitialize();
                return;
            }

            if (exclusiveTutorial != null)
            {
                exclusiveTutorial.Process();
            }
            else
            {
                // Steps run in list order. If a step's processing sets exclusiveTutorial, the rest
                // are skipped this frame, and from the next frame only that step runs.
                for (int i = 0; i < tutorials.Count; i++)
                {
                    tutorials[i].Process();

                    if (exclusiveTutorial != null)
                    {
                        break;
                    }
                }
            }
        }

        private bool AllTutorialsFinished()
        {
            for (int i = 0; i < tutorials.Count; i++)
            {
                if (!tutorials[i].IsFinished)
                {
                    return false;
                }
            }

            return true;
        }

        public void SetTutorialFlowLock(BaseTutorialStep newExclusiveStep)
        {
            exclusiveTutorial = newExclusiveStep;
        }
        
        #region SignalHandler
        private void OnDataReloadSignal()
        {
            HandleHook(TutorialHooks.UIOpened);
        }

        /// <summary>
        /// Builds an extra step at runtime and appends it, so AllTutorialsFinished sees an
        /// unfinished step and Process drives it like any other. On activation it switches to the
        /// TutorialCompleted content stage behind the loading UI with the battle paused. Once that
        /// stage is loaded, it lifts the pause and loading UI, ends the tutorial and clears the
        /// lock.
        /// </summary>
        private void OnFinishTutorialCheatSignal(TutorialGroups tutorialGroup)
        {
            // Clears any lock first, so Process reaches the appended step instead of staying on
            // the previously locked one.
            SetTutorialFlowLock(null);

            TutorialStep forceEndTutorialStep = new TutorialStep(null);
            forceEndTutorialStep.HookActions[TutorialHooks.UIOpened] = new ShowLoadingUIAction(isActive:true); // only show loading ui after hook fired to avoid being shown in case of a normal tutorial end
            forceEndTutorialStep.ActivateActions.Add(new SetRequiredContentStageAction(ContentStage.TutorialCompleted));
            forceEndTutorialStep.ActivateActions.Add(new ShowLoadingUIAction(isActive: true));
            forceEndTutorialStep.ActivateActions.Add(new PauseBattleAction(isActive: true));
            forceEndTutorialStep.ActivateActions.Add(new DisableCameraCutsAction(false));
            forceEndTutorialStep.CompletedConditions.Add(new RequiredContentStageLoadedCondition());
            forceEndTutorialStep.CompletedActions.Add(new PauseBattleAction(isActive: false));
            forceEndTutorialStep.CompletedActions.Add(new ShowLoadingUIAction(isActive: false));
            forceEndTutorialStep.CompletedActions.Add(new TutorialEndAction());
            forceEndTutorialStep.CompletedActions.Add(new SetTutorialFlowLockAction(null));
            tutorials.Add(forceEndTutorialStep);
        }
        #endregion
    }
}
