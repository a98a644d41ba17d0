/*
 * Builds the first-time tutorial as one ordered list of steps, created in CreateTutorial. It
 * covers a guided first battle, the battle result, summoning in the Gacha dialog, team setup, a
 * second battle started from the world map, a second summon and team setup, and finally the quest
 * list and the switch to the PREMIUM content stage. Each step gets activate conditions and
 * actions, a message or a highlighted UI element, completion conditions and actions, and hook
 * actions. Progress-check steps put a ConditionalAction on the START_POINT hook that sends the
 * tutorial to a step index. That index comes from Root.StepCount plus a fixed offset, so it
 * depends on the exact order of CreateStep calls.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.BattleResults;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.MetaLoop.LevelUp;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.GeneralUtilities.Content;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.HomeScreen;
using ElroRia.RiftWorlds.MetaLoop.TeamSetup;
using ElroRia.RiftWorlds.MetaLoop.WorldMap;
using ElroRia.RiftWorlds.UI.Dialogs;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials
{
    /// <summary>
    /// Passes TutorialGroups.InitialTutorial to the base constructor. Every SetTutorialStepAction
    /// below targets Root.Group, so each jump lands on a step index inside this tutorial's own
    /// sequence.
    /// </summary>
    public class InitialTutorial : ATutorial
    {
        public InitialTutorial() : base(TutorialGroups.InitialTutorial)
        {
        }

        /// <summary>
        /// Step indices follow call order. Each followUpProgress target counts a fixed number of
        /// CreateStep calls ahead of, or behind, the point where it is computed. Inserting,
        /// removing or reordering a CreateStep call between a progress check and its target moves
        /// that target onto a different step.
        /// </summary>
        protected override void CreateTutorial()
        {
            // Every intro step is created with this value 0. It is also the fallback target of the
            // first progress check, so a jump there restarts the tutorial at its very first step.
            var introEntryStep = 0;

            // ########################  INTRO  ########################
            var step = CreateStep(introEntryStep);
            // The opening step waits for the drop phase dialog, so it starts inside the first
            // battle and not on any menu.
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());

            // Masks the whole screen and makes the options and autodrop buttons non-interactive.
            // Later steps then expose just the one element the player should touch.
            step.ActivateActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            step.ActivateActions.Add(new SetButtonsInteractableAction(new[] { "OptionsButton", "AutodropButton" }, false));
            step.ActivateActions.Add(new TrackTutorialStartAction(TutorialGroups.InitialTutorial));
            // Camera cuts stay disabled until the final step, which passes false to the same
            // action.
            step.ActivateActions.Add(new DisableCameraCutsAction());

            step.AddMessage("tutorial_message_1", 0f, true);

            // During this step, StartFirstTutorialBattleAction sits on the EXIT_POINT hook. Later
            // steps place a GoToSceneAction there instead, so the exit behaviour depends on which
            // step is current.
            step.ExclusiveHookActions[TutorialHooks.EXIT_POINT] = new StartFirstTutorialBattleAction();

            step = CreateStep(introEntryStep);
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());
            // Like the next step, this one also requires battle wave 1. That keeps the message and
            // the drag hint inside the first wave, while the steps that follow cover wave 2.
            step.ActivateConditions.Add(new BattleWaveCondition(1));

            step.AddMessage("tutorial_message_3", 0f, false);

            step = CreateStep(introEntryStep);
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());
            step.ActivateConditions.Add(new BattleWaveCondition(1));

            // Animates a drag from the drop-hero button at index 0 to the spawnpoint. The step
            // completes once one hero has been spawned, and the pointer is hidden at that point.
            step.ActivateActions.Add(new DragAnimationAction(new TutorialDragAnimation { StartElement = new DropHeroButtonMaskedElement(0), EndElement = new SpawnpointMaskedElement() }, true));

            step.CompletedConditions.Add(new NumberOfHeroesSpawnedCondition(1));
            step.CompletedActions.Add(new HidePointerAction());

            // This step has no wave condition. It starts in the current drop phase and completes
            // when the fight phase dialog appears, which happens after the highlighted play button
            // is pressed.
            step = CreateStep(introEntryStep);
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/PlayButton") { CameraName = "UIDropPhaseCamera" }, true);
            step.CompletedConditions.Add(new DialogCondition<FightPhaseDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            // Autoskills are disabled only in this first fight. The ultimate skill is left to be
            // triggered by hand on the fight hero button highlighted further down.
            step.CompletedActions.Add(new DisableAutoskillsAction());
            // Camera and speed buttons become interactive again after the full mask. Options stays
            // disabled through the fight.
            step.CompletedActions.Add(new SetGameObjectsInteractionAction(new[] { "CameraButton", "SpeedX2Button" }));
            step.CompletedActions.Add(new SetButtonsInteractableAction(new[] { "OptionsButton" }, false));


            step = CreateStep(introEntryStep);
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());
            // Wave 2 re-applies the full mask and the disabled options and autodrop buttons. The
            // previous step's completion actions changed interaction while the fight was running.
            step.ActivateConditions.Add(new BattleWaveCondition(2));

            step.ActivateActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            step.ActivateActions.Add(new SetButtonsInteractableAction(new[] { "OptionsButton", "AutodropButton" }, false));

            step.AddMessage("tutorial_message_5", 0f, false);

            step = CreateStep(introEntryStep);
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());
            step.ActivateConditions.Add(new BattleWaveCondition(2));

            // In wave 2 the hero is spawned by SpawnHeroAtBeginningOfWaveAction. That is why this
            // wave has no drag hint and no spawn-count completion.
            step.ActivateActions.Add(new SpawnHeroAtBeginningOfWaveAction());

            step = CreateStep(introEntryStep);
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());
            step.ActivateConditions.Add(new BattleWaveCondition(2));

            // Same play-button step as wave 1, except that autoskills are not disabled a second
            // time.
            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/PlayButton") { CameraName = "UIDropPhaseCamera" }, true);
            step.CompletedConditions.Add(new DialogCondition<FightPhaseDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            step.CompletedActions.Add(new SetGameObjectsInteractionAction(new[] { "CameraButton", "SpeedX2Button" }));
            step.CompletedActions.Add(new SetButtonsInteractableAction(new[] { "OptionsButton" }, false));

            step = CreateStep(introEntryStep);
            // This step has no actions, message or mask. It only waits in the fight phase until
            // the ultimate skill is charged, which holds back the pause and message that follow.
            step.ActivateConditions.Add(new DialogCondition<FightPhaseDialog>());
            step.ActivateConditions.Add(new UltimateSkillChargedCondition());

            step = CreateStep(introEntryStep);
            step.ActivateConditions.Add(new DialogCondition<FightPhaseDialog>());

            // Pauses the battle while the ultimate skill is explained. The pause is lifted only in
            // the completion actions of the following step, once UltimateSkillRunningCondition
            // holds.
            step.ActivateActions.Add(new PauseBattleAction(true));

            step.AddMessage("tutorial_message_6", 0f, false);

            step = CreateStep(introEntryStep);
            step.ActivateConditions.Add(new DialogCondition<FightPhaseDialog>());

            // Highlights the fight hero button at index 1. The step completes as soon as an
            // ultimate skill is running.
            step.AddMaskedElement(new FightHeroButtonMaskedElement(1), true);
            step.CompletedConditions.Add(new UltimateSkillRunningCondition());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            step.CompletedActions.Add(new SetGameObjectsInteractionAction(new[] { "CameraButton", "SpeedX2Button" }));
            step.CompletedActions.Add(new PauseBattleAction(false));

            step = CreateStep(introEntryStep);
            step.ActivateConditions.Add(new DialogCondition<FightPhaseDialog>());
            step.ActivateConditions.Add(new BattleEndCondition());

            // Once the battle ends, this step requests the TUTORIAL content stage. The next step
            // keeps the loading UI up until RequiredContentStageLoadedCondition holds.
            step.ActivateActions.Add(new SetRequiredContentStageAction(ContentStage.TUTORIAL));


            // PROGRESS CHECK
            var followUpProgress = Root.StepCount + 5;

            step = CreateStep(followUpProgress);
            // On START_POINT, NumberOfSummoningTicketsCondition selects between two targets. One
            // jumps ahead to the summoning step at followUpProgress; the other goes back to
            // introEntryStep and replays the intro.
            step.HookActions[TutorialHooks.START_POINT] = new ConditionalAction(
                new NumberOfSummoningTicketsCondition(),
                new SetTutorialStepAction(Root.Group, followUpProgress),
                new SetTutorialStepAction(Root.Group, introEntryStep));

            // The loading UI is shown both on the ENTRY_POINT hook and on activation, and the
            // battle is paused. Both are undone only in the completion actions.
            step.HookActions[TutorialHooks.ENTRY_POINT] = new ShowLoadingUIAction();

            step.ActivateActions.Add(new PauseBattleAction(true));
            step.ActivateActions.Add(new ShowLoadingUIAction());

            step.CompletedConditions.Add(new RequiredContentStageLoadedCondition());
            // Completion needs both conditions together: the required content stage must be loaded
            // and the summoning-ticket condition must hold.
            step.CompletedConditions.Add(new NumberOfSummoningTicketsCondition());

            step.CompletedActions.Add(new ShowLoadingUIAction(false));
            step.CompletedActions.Add(new PauseBattleAction(false));

            step = CreateStep(followUpProgress);
            // Three steps in a row require the battle result dialog with a PvE result context. In
            // order they mask everything, show tutorial_message_7, and then point at the home
            // button.
            step.ActivateConditions.Add(new DialogCondition<BattleResultDialog>());
            step.ActivateConditions.Add(new DialogContextCondition<PvEResultScreenContext>());
 
            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<BattleResultDialog>());
            step.ActivateConditions.Add(new DialogContextCondition<PvEResultScreenContext>());

            step.AddMessage("tutorial_message_7", 2);

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<BattleResultDialog>());
            step.ActivateConditions.Add(new DialogContextCondition<PvEResultScreenContext>());

            // The "(Clone)" suffix is the name Unity gives an instantiated prefab copy. The path
            // must match that runtime name, not the prefab name.
            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/HomeButton(Clone)") { PointerPosition = TutorialPointerPositions.Bottom }, true);
            step.CompletedConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            // On the home screen, highlights the Gacha button. The step completes when the Gacha
            // dialog opens.
            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/GachaButton") { CameraName = "UICamera" }, true);
            step.CompletedConditions.Add(new DialogCondition<GachaDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            // Unlike its neighbours, this step is created without an argument. Exiting while it is
            // current returns to the Home scene with the Gacha dialog.
            step = CreateStep();
            step.ActivateConditions.Add(new DialogCondition<GachaDialog>());
            step.ExclusiveHookActions[TutorialHooks.EXIT_POINT] = new GoToSceneAction(SceneNames.Home, DialogNames.Gacha);

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/BottomBar/SummoningButton") { CameraName = "UICamera" }, true);
            // Completion is detected by the summoning button going inactive, not by a hero count.
            // The hero count is checked by the progress check that comes right after this step.
            step.CompletedConditions.Add(new GameObjectActiveCondition("UICanvas/BottomBar/SummoningButton", false));

            step.CompletedActions.Add(new HidePointerAction());
            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            // Worked example: with Root.StepCount at M, followUpProgress is M+2. Steps M (this
            // check), M+1 (continue button) and M+2 (tutorial_message_14) follow, and
            // followUpProgress-3 is M-1, the summoning step created just before.
            followUpProgress = Root.StepCount + 2;

            step = CreateStep(followUpProgress);
            // Chooses by NumberOfHeroesInTotalCondition(2). One target skips ahead to the
            // home-screen message at M+2; the other goes back to the summoning step at M-1 so the
            // player can summon again.
            step.HookActions[TutorialHooks.START_POINT] = new ConditionalAction(
                new NumberOfHeroesInTotalCondition(2),
                new SetTutorialStepAction(Root.Group, followUpProgress),
                new SetTutorialStepAction(Root.Group, followUpProgress-3));

            step.ActivateConditions.Add(new DialogCondition<GachaDialog>());
            // The step waits until the continue button is active. It then installs
            // GoToDialogAction(home) as that button's listener, so pressing it leads to the home
            // dialog.
            step.ActivateConditions.Add(new GameObjectActiveCondition("UICanvas/BottomBar/ContinueButton", true));

            step.ActivateActions.Add(new OverrideButtonListenerAction("ContinueButton", new GoToDialogAction(DialogNames.home)));

            step.AddMessage("tutorial_message_9", 2);

            // This step has no activate conditions of its own. It highlights the continue button
            // and completes on the home screen.
            step = CreateStep(followUpProgress);
            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/BottomBar/ContinueButton") { CameraName = "UICamera" }, true);
            step.CompletedConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.CompletedActions.Add(new HidePointerAction());
            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep();
            // From here on, the home-screen steps register a GoToSceneAction to the Home scene and
            // home dialog on the EXIT_POINT hook.
            step.ExclusiveHookActions.Add(TutorialHooks.EXIT_POINT, new GoToSceneAction(SceneNames.Home, DialogNames.home));
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.AddMessage("tutorial_message_14");

            step = CreateStep();
            step.ExclusiveHookActions.Add(TutorialHooks.EXIT_POINT, new GoToSceneAction(SceneNames.Home, DialogNames.home));
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/HeroesButton") { CameraName = "UICamera" }, true);
            step.CompletedConditions.Add(new DialogCondition<TeamSetupDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            // PROGRESS CHECK
            followUpProgress = Root.StepCount;

            step = CreateStep();
            // Waits through DelayedDialogCondition instead of DialogCondition for the team setup
            // dialog. Exiting during this step goes to the HeroUpgrade dialog.
            step.ActivateConditions.Add(new DelayedDialogCondition<TeamSetupDialog>());
            step.ExclusiveHookActions[TutorialHooks.EXIT_POINT] = new GoToSceneAction(SceneNames.Home, DialogNames.HeroUpgrade);

            // The ENTRY_POINT hook sets the tutorial to this step's own index. The following
            // home-button step points its entry hook here as well, so entering at either step
            // resumes at the drag hint.
            step.HookActions[TutorialHooks.ENTRY_POINT] = new SetTutorialStepAction(Root.Group, followUpProgress);

            // Animates a drag from cell (0, 0) of the hero collection grid to cell (1, 0) of the
            // team grid. The second team-setup pass targets (0, 0).
            step.ActivateActions.Add(new DragAnimationAction(
                new TutorialDragAnimation
                {
                    StartElement = new GridControllerMaskedElement("UICanvas/HeroCollection/HeroCollectionGrid", 0, 0),
                    EndElement = new GridControllerMaskedElement("UICanvas/TeamSelection/TabPanel2/ScrollGridHero", 1, 0)
                }));
            step.ActivateActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            step.ActivateActions.Add(new SetGameObjectsInteractionAction(new[] { "HeroCollectionGrid" , "ScrollGridHero" }));
            // Both grids are made interactive while the clone named ScrollGridHeroRow3 is set
            // non-interactive through the false argument.
            step.ActivateActions.Add(new SetGameObjectsInteractionAction(new[] { "ScrollGridHeroRow3(Clone)" }, false));

            // Completes when the team holds two heroes, matching the two-hero check that leads to
            // this section.
            step.CompletedConditions.Add(new NumberOfHeroesInTeamCondition(2));

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<TeamSetupDialog>());
            step.HookActions[TutorialHooks.ENTRY_POINT] = new SetTutorialStepAction(Root.Group, followUpProgress);

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/HomeButton(Clone)") { PointerPosition = TutorialPointerPositions.Bottom }, true);
            step.CompletedConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep();
            step.ExclusiveHookActions.Add(TutorialHooks.EXIT_POINT, new GoToSceneAction(SceneNames.Home, DialogNames.home));
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.AddMessage("tutorial_message_10");

            step = CreateStep();
            step.ExclusiveHookActions.Add(TutorialHooks.EXIT_POINT, new GoToSceneAction(SceneNames.Home, DialogNames.home));
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            // Highlights the Adventure button on the home screen. The step completes when the
            // world map dialog opens.
            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/AdventureButton") { CameraName = "UICamera" }, true);
            step.CompletedConditions.Add(new DialogCondition<WorldMapDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            // PROGRESS CHECK
            followUpProgress = Root.StepCount;

            // Select world
            step = CreateStep();
            step.ActivateConditions.Add(new DialogCondition<WorldMapDialog>());

            // Activation selects World_01, while the highlight and completion target World_02. The
            // step therefore finishes only after World_02 becomes the selected world.
            step.ActivateActions.Add(new SetSelectedWorldAction(Worlds.World_01));

            // Exiting during world selection goes to the Home scene with the Map02 dialog.
            step.ExclusiveHookActions[TutorialHooks.EXIT_POINT] = new GoToSceneAction(SceneNames.Home, DialogNames.Map02);

            step.AddMaskedElement(new WorldMapMaskedElement(Worlds.World_02), true);
            step.CompletedConditions.Add(new SelectedWorldCondition(Worlds.World_02));

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep(followUpProgress);
            // Waits on DelayedTutorialCondition(0.2f) and on the finished animations of the map
            // camera and the level panel. Only then is the panel's play button highlighted.
            step.ActivateConditions.Add(new DelayedTutorialCondition(0.2f));
            step.ActivateConditions.Add(new AnimationCompleteCondition("WorldMap(Clone)/WorldMapContainer/MapCamera"));
            step.ActivateConditions.Add(new AnimationCompleteCondition("WorldMap(Clone)/UICanvas/LevelPanel/Background"));

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/LevelPanel/Background/PlayButton"), true);
            step.CompletedConditions.Add(new DialogCondition<BattleSetupDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<BattleSetupDialog>());

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/BottomBar/StartButton"), true);
            // Highlights the battle setup start button. The step completes when the drop phase
            // dialog appears, meaning the second battle has begun.
            step.CompletedConditions.Add(new DialogCondition<DropPhaseDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep(followUpProgress);
            // This step only waits for the drop phase dialog and carries no actions.
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());

            // Highlights the autodrop button and installs AutoDropTutorialAction as its listener,
            // while options is disabled. DropPhaseDialog already holds on activation, so the
            // two-heroes-spawned condition is the one that decides completion.
            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/AutodropButton") { CameraName = "UIDropPhaseCamera" }, true);

            step.ActivateActions.Add(new SetButtonsInteractableAction(new[] { "OptionsButton" }, false));
            step.CompletedConditions.Add(new DialogCondition<DropPhaseDialog>());

            step.CompletedActions.Add(new HidePointerAction());
            step.ActivateActions.Add(new OverrideButtonListenerAction("AutodropButton", new AutoDropTutorialAction()));
            
            step.CompletedConditions.Add(new NumberOfHeroesSpawnedCondition(2));

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());
            step.ActivateConditions.Add(new BattleWaveCondition(1));

            // Autodrop is disabled once it has been used, so in wave 1 only the highlighted play
            // button moves the battle on.
            step.ActivateActions.Add(new SetButtonsInteractableAction(new[] { "AutodropButton" }, false));

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/PlayButton") { CameraName = "UIDropPhaseCamera" }, true);
            step.CompletedConditions.Add(new DialogCondition<FightPhaseDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            step.CompletedActions.Add(new SetGameObjectsInteractionAction(new[] { "CameraButton", "SpeedX2Button" }));
            step.CompletedActions.Add(new SetButtonsInteractableAction(new[] { "OptionsButton" }, false));

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<FightPhaseDialog>());
            // Repeats the first battle's ultimate-skill sequence: wait for the charge, pause and
            // show tutorial_message_11, then highlight the fight hero button at index 1.
            step.ActivateConditions.Add(new UltimateSkillChargedCondition());

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<FightPhaseDialog>());

            step.ActivateActions.Add(new PauseBattleAction(true));

            step.AddMessage("tutorial_message_11", 0f, false);

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<FightPhaseDialog>());

            step.AddMaskedElement(new FightHeroButtonMaskedElement(1), true);
            step.CompletedConditions.Add(new UltimateSkillRunningCondition());

            // Here the battle is unpaused before the full mask is applied; in the first battle it
            // is unpaused after the mask.
            step.CompletedActions.Add(new PauseBattleAction(false));
            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            step.CompletedActions.Add(new SetGameObjectsInteractionAction(new[] { "CameraButton", "SpeedX2Button" }));

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<FightPhaseDialog>());
            step.ActivateConditions.Add(new BattleEndCondition());

            // Keeps the world-selection step index as the fallback for the next progress check,
            // before followUpProgress is reassigned.
            var battleEntryStep = followUpProgress;
            // Worked example: with Root.StepCount at K, followUpProgress is K+4. Steps K (level-up
            // message), K+1 (OK button), K+2 (result home button) and K+3 (home Gacha button)
            // follow, and the summoning step is K+4.
            followUpProgress = Root.StepCount + 4;

            // ################ Second Battle ##################
            step = CreateStep(followUpProgress);
            // NumberOfSummoningTicketsCondition selects between skipping ahead to the summoning
            // step at K+4 and returning to battleEntryStep, which replays the path from world
            // selection.
            step.HookActions[TutorialHooks.START_POINT] = new ConditionalAction(
                new NumberOfSummoningTicketsCondition(),
                new SetTutorialStepAction(Root.Group, followUpProgress),
                new SetTutorialStepAction(Root.Group, battleEntryStep));

            // The level-up popup gates this message. Completion also needs the summoning-ticket
            // condition to hold.
            step.ActivateConditions.Add(new PopupCondition<PlayerLevelUpDialog>());
            step.AddMessage("tutorial_message_12", 0f, false);

            step.CompletedConditions.Add(new NumberOfSummoningTicketsCondition());

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new PopupCondition<PlayerLevelUpDialog>());
            // The OK button is addressed with LevelUpCamera and IsPopup set. Completion is
            // PopupCondition with false, met once the level-up popup is no longer shown.
            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/OkButton") { CameraName = "LevelUpCamera", IsPopup = true}, true);

            step.CompletedConditions.Add(new PopupCondition<PlayerLevelUpDialog>(false));

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<BattleResultDialog>());
            step.ActivateConditions.Add(new DialogContextCondition<PvEResultScreenContext>());

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/HomeButton(Clone)") { PointerPosition = TutorialPointerPositions.Bottom }, true);
            step.CompletedConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/GachaButton") { CameraName = "UICamera" }, true);
            step.CompletedConditions.Add(new DialogCondition<GachaDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep();
            step.ActivateConditions.Add(new DialogCondition<GachaDialog>());
            step.ExclusiveHookActions[TutorialHooks.EXIT_POINT] = new GoToSceneAction(SceneNames.Home, DialogNames.Gacha);

            // Same summoning step as the first round, with the same exit to the Gacha dialog and
            // the same completion when the summoning button goes inactive.
            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/BottomBar/SummoningButton") { CameraName = "UICamera" }, true);
            step.CompletedConditions.Add(new GameObjectActiveCondition("UICanvas/BottomBar/SummoningButton", false));

            step.CompletedActions.Add(new HidePointerAction());
            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            // PROGRESS CHECK - 3rd hero
            followUpProgress = Root.StepCount + 2;

            step = CreateStep(followUpProgress);
            // Requires three heroes in total. Without them the check sends the player back to
            // summon again at P-1.
            step.HookActions[TutorialHooks.START_POINT] = new ConditionalAction(
                new NumberOfHeroesInTotalCondition(3),
                new SetTutorialStepAction(Root.Group, followUpProgress),
                new SetTutorialStepAction(Root.Group, followUpProgress - 3));

            step.ActivateConditions.Add(new DialogCondition<GachaDialog>());
            step.ActivateConditions.Add(new GameObjectActiveCondition("UICanvas/BottomBar/ContinueButton", true));

            step.ActivateActions.Add(new OverrideButtonListenerAction("ContinueButton", new GoToDialogAction(DialogNames.home)));

            step.AddMessage("tutorial_message_13", 2);

            step = CreateStep(followUpProgress);
            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/BottomBar/ContinueButton") { CameraName = "UICamera" }, true);
            step.CompletedConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.CompletedActions.Add(new HidePointerAction());
            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep();
            step.ExclusiveHookActions.Add(TutorialHooks.EXIT_POINT, new GoToSceneAction(SceneNames.Home, DialogNames.home));
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.AddMessage("tutorial_message_14");

            step = CreateStep();
            step.ExclusiveHookActions.Add(TutorialHooks.EXIT_POINT, new GoToSceneAction(SceneNames.Home, DialogNames.home));
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/HeroesButton") { CameraName = "UICamera" }, true);
            step.CompletedConditions.Add(new DialogCondition<TeamSetupDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            // PROGRESS CHECK
            followUpProgress = Root.StepCount;

            step = CreateStep();
            step.ActivateConditions.Add(new DelayedDialogCondition<TeamSetupDialog>());
            step.ExclusiveHookActions[TutorialHooks.EXIT_POINT] = new GoToSceneAction(SceneNames.Home, DialogNames.HeroUpgrade);

            step.HookActions[TutorialHooks.ENTRY_POINT] = new SetTutorialStepAction(Root.Group, followUpProgress);

            // This pass drags to cell (0, 0) of the team grid rather than (1, 0).
            step.ActivateActions.Add(new DragAnimationAction(
                new TutorialDragAnimation
                {
                    StartElement = new GridControllerMaskedElement("UICanvas/HeroCollection/HeroCollectionGrid", 0, 0),
                    EndElement = new GridControllerMaskedElement("UICanvas/TeamSelection/TabPanel2/ScrollGridHero", 0, 0)
                }));
            step.ActivateActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            step.ActivateActions.Add(new SetGameObjectsInteractionAction(new[] { "HeroCollectionGrid", "ScrollGridHero" }));
            step.ActivateActions.Add(new SetGameObjectsInteractionAction(new[] { "ScrollGridHeroRow3(Clone)" }, false));

            // Completes once the team holds three heroes.
            step.CompletedConditions.Add(new NumberOfHeroesInTeamCondition(3));

            step = CreateStep(followUpProgress);
            step.ActivateConditions.Add(new DialogCondition<TeamSetupDialog>());
            step.HookActions[TutorialHooks.ENTRY_POINT] = new SetTutorialStepAction(Root.Group, followUpProgress);

            step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/HomeButton(Clone)") { PointerPosition = TutorialPointerPositions.Bottom }, true);
            step.CompletedConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            step = CreateStep();
            step.ExclusiveHookActions.Add(TutorialHooks.EXIT_POINT, new GoToSceneAction(SceneNames.Home, DialogNames.home));
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.AddMessage("tutorial_message_15");

            step = CreateStep();
            step.ExclusiveHookActions.Add(TutorialHooks.EXIT_POINT, new GoToSceneAction(SceneNames.Home, DialogNames.home));
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());
            // The full mask is removed and the quest list expanded, which ends the guided masking.
            step.ActivateActions.Add(new UnMaskEverythingAction());
            step.ActivateActions.Add(new ExpandQuestListAction());

            // INITIAL TUTORIAL END
            step = CreateStep();
            // Final section: on the home screen, the PREMIUM content stage is requested. The
            // loading UI stays up, from the ENTRY_POINT hook and from activation, until that stage
            // has loaded.
            step.ExclusiveHookActions.Add(TutorialHooks.EXIT_POINT, new GoToSceneAction(SceneNames.Home, DialogNames.home));
            step.HookActions[TutorialHooks.ENTRY_POINT] = new ShowLoadingUIAction();
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.ActivateActions.Add(new SetRequiredContentStageAction(ContentStage.PREMIUM));
            step.ActivateActions.Add(new ShowLoadingUIAction());

            step.CompletedConditions.Add(new RequiredContentStageLoadedCondition());
            step.CompletedActions.Add(new ShowLoadingUIAction(false));

            step = CreateStep();
            step.ExclusiveHookActions.Add(TutorialHooks.EXIT_POINT, new GoToSceneAction(SceneNames.Home, DialogNames.home));
            // SetTutorialFinishedAction runs on the ENTRY_POINT hook as well as on activation, so
            // entering at this step also marks the tutorial finished.
            step.HookActions[TutorialHooks.ENTRY_POINT] = new SetTutorialFinishedAction();
            step.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            step.ActivateActions.Add(new SetTutorialFinishedAction());
            // Passing false to DisableCameraCutsAction reverses the call made on the opening step.
            step.ActivateActions.Add(new DisableCameraCutsAction(false));
            // Completion waits for CheckTutorialFinishedCondition. Only after that is
            // SetTutorialFlowLockAction called with null.
            step.CompletedConditions.Add(new CheckTutorialFinishedCondition());

            step.CompletedActions.Add(new SetTutorialFlowLockAction(null));
        }
    }
}
