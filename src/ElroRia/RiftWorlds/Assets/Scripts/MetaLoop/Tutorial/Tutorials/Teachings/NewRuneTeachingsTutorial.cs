/*
 * Builds a Teachings-group tutorial as an ordered chain of steps: a level-up popup at player level
 * 3, a PvE battle result, the home screen, team setup and hero details, where two runes are
 * equipped and one rune is upgraded in its power-up popup. Each step is created in sequence
 * through CreateStep and given conditions that activate, disable or complete it, plus messages,
 * masked elements and actions. Steps 01 to 23 all carry the same disable condition, player level
 * above 3. Three numbers read from Root.StepCount are passed to groups of steps, and the last two
 * steps unmask the screen and clear the flow lock.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions.Abstract;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.BattleResults;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
using ElroRia.RiftWorlds.MetaLoop.HomeScreen;
using ElroRia.RiftWorlds.MetaLoop.LevelUp;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks;
using ElroRia.RiftWorlds.MetaLoop.TeamSetup;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
    /// <summary>
    /// Supplies all of its behaviour through CreateTutorial; the ATutorial base class receives the
    /// step list that method builds.
    /// </summary>
    public class NewRuneTeachingsTutorial : ATutorial
    {
        /// <summary>
        /// Registers the tutorial under TutorialGroups.Teachings through the base constructor; no
        /// other state is set here.
        /// </summary>
        public NewRuneTeachingsTutorial() : base(TutorialGroups.Teachings)
        {
        }

        /// <summary>
        /// Steps are created strictly in source order, and the step-number values below are read
        /// from Root.StepCount between creations, so moving a region changes both the step order
        /// and those numbers.
        /// </summary>
        protected override void CreateTutorial()
        {
            #region PART01
            // Entry step: it carries the only PlayerLevelCondition with NumericCheckTypes.Equal,
            // so activation needs level exactly 3, while the GreaterThan disable condition shuts
            // the step off for any higher level.
            TutorialStep newRuneTeachingsStep01 = CreateStep();
            newRuneTeachingsStep01.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep01.ActivateConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.Equal));

            // Besides the level check, activation also requires the level-up dialog to be up as a
            // popup, the rune-count check with its arguments 2 and 1, and the Runes content gate
            // to be unlocked.
            newRuneTeachingsStep01.ActivateConditions.Add(new PopupCondition<PlayerLevelUpDialog>());
            newRuneTeachingsStep01.ActivateConditions.Add(new NumberOfRunesCondition(2, 1));
            newRuneTeachingsStep01.ActivateConditions.Add(new ContentUnlockedCondition(ContentGateTypes.Runes));

            // Has no completed conditions or actions of its own, unlike most later steps.
            newRuneTeachingsStep01.AddMessage("tutorial_runes_message_1", 0f, false);
            #endregion PART01

            // Read after step 01 exists, so the value is the step count at that moment plus a
            // fixed 2; exactly two steps (02 and 03) pass it, and that offset is written by hand,
            // so it will not follow along if steps are added to or removed from that group.
            int homeConditionStepNumber = Root.StepCount + 2;
            #region PART02
            // Waits for the level-up popup and then completes once that same popup is gone, since
            // the false argument inverts the popup check.
            TutorialStep newRuneTeachingsStep02 = CreateStep(homeConditionStepNumber);
            newRuneTeachingsStep02.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            newRuneTeachingsStep02.ActivateConditions.Add(new PopupCondition<PlayerLevelUpDialog>());

            newRuneTeachingsStep02.CompletedConditions.Add(new  PopupCondition<PlayerLevelUpDialog>(false));
            // Masks the whole screen as soon as the popup closes, before the battle-result step
            // takes over.
            newRuneTeachingsStep02.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART02

            #region PART03
            // Activation needs both the battle result dialog and a PvE result context on it, so
            // other kinds of result screen do not start this step.
            TutorialStep newRuneTeachingsStep03 = CreateStep(homeConditionStepNumber);
            newRuneTeachingsStep03.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep03.ActivateConditions.Add(new DialogCondition<BattleResultDialog>());
            newRuneTeachingsStep03.ActivateConditions.Add(new DialogContextCondition<PvEResultScreenContext>());

            // The path names a cloned instance, so it matches only while the home button exists
            // under that "(Clone)" name below UICanvas.
            SimpleUIMaskedElement homeButton = new SimpleUIMaskedElement("UICanvas/HomeButton(Clone)");
            homeButton.PointerPosition = TutorialPointerPositions.Bottom;
            newRuneTeachingsStep03.AddMaskedElement(homeButton, true);
            // Completes once the home screen dialog is showing, that is, after the highlighted
            // home button has been used.
            newRuneTeachingsStep03.CompletedConditions.Add(new DialogCondition<HomeScreenDialog>());
            newRuneTeachingsStep03.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART03

            #region PART04
            // Created without a step-number argument, unlike the two steps before it.
            TutorialStep newRuneTeachingsStep04 = CreateStep();
            newRuneTeachingsStep04.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            // Registers a GoToSceneAction on the HomeScreen hook that targets the home scene with
            // no dialog; step 05 uses the same hook with the TeamSetup dialog.
            newRuneTeachingsStep04.ExclusiveHookActions.Add(TutorialHooks.HomeScreen, new GoToSceneAction(SceneNames.HomeScreen, DialogNames.None));

            newRuneTeachingsStep04.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());

            // The heroes button is resolved through the "UICamera" camera rather than the default
            // one.
            SimpleUIMaskedElement heroesButton = new SimpleUIMaskedElement("UICanvas/HeroesButton");
            heroesButton.CameraName = "UICamera";
            newRuneTeachingsStep04.AddMaskedElement(heroesButton, true);
            // Finishes when the team setup dialog opens, which is also the activation condition of
            // step 05.
            newRuneTeachingsStep04.CompletedConditions.Add(new DialogCondition<TeamSetupDialog>());
            #endregion PART04

            // No offset is added here: the value is the step count just before step 05 is created,
            // and it is passed to steps 06 through 10.
            int runesConditionStepNumber = Root.StepCount;
            #region PART05
            TutorialStep newRuneTeachingsStep05 = CreateStep();
            newRuneTeachingsStep05.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            // Same hook as step 04, but the GoToSceneAction names DialogNames.TeamSetup, so this
            // step's scene target includes the team setup dialog.
            newRuneTeachingsStep05.ExclusiveHookActions.Add(TutorialHooks.HomeScreen, new GoToSceneAction(SceneNames.HomeScreen, DialogNames.TeamSetup));

            newRuneTeachingsStep05.ActivateConditions.Add(new DialogCondition<TeamSetupDialog>());

            // Masks the whole screen on activation, before the message is shown; the step has no
            // completed conditions.
            newRuneTeachingsStep05.ActivateActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            newRuneTeachingsStep05.AddMessage("tutorial_runes_message_3", 0f, false);
            #endregion PART05

            #region PART06
            // The 0.1 second delay on the dialog condition differs from the plain DialogCondition
            // used on step 05 for the same dialog.
            TutorialStep newRuneTeachingsStep06 = CreateStep(runesConditionStepNumber);
            newRuneTeachingsStep06.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            newRuneTeachingsStep06.ActivateConditions.Add(new DelayedDialogCondition <TeamSetupDialog>(0.1f));

            // Pointer is placed above the runes button, the reverse of the Bottom position used
            // for the home button.
            SimpleUIMaskedElement runesButton = new SimpleUIMaskedElement("UICanvas/BottomBar/RunesButton");
            runesButton.PointerPosition = TutorialPointerPositions.Top;
            newRuneTeachingsStep06.AddMaskedElement(runesButton, true);

            newRuneTeachingsStep06.ActivateActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            // Passes the hero grid, hero scroll grid and runes button names with the flag true;
            // step 10 uses the same action with the rune grid names.
            SetGameObjectsInteractionAction setNoClickGo = new SetGameObjectsInteractionAction(new string[] { "HeroCollectionGrid", "ScrollGridHero", "RunesButton" }, true);
            newRuneTeachingsStep06.ActivateActions.Add(setNoClickGo);

            // Completes once the hero details dialog opens, which steps 07 through 22 then look
            // for.
            newRuneTeachingsStep06.CompletedConditions.Add(new DialogCondition<HeroDetailsDialog>());
            newRuneTeachingsStep06.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART06

            #region PART07
            // Also waits 0.1 seconds after the hero details dialog appears before activating.
            TutorialStep newRuneTeachingsStep07 = CreateStep(runesConditionStepNumber);
            newRuneTeachingsStep07.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            newRuneTeachingsStep07.ActivateConditions.Add(new DelayedDialogCondition<HeroDetailsDialog>(0.1f));


            // Targets entry 0 of the rune set list panel, so the first list item is the one that
            // gets highlighted.
            ListControllerMaskedElement runesPanel = new ListControllerMaskedElement("UICanvas/PanelContainer/TabPanels/PlayerRuneInventoryPanel/RuneContentContainer/RuneSetListPanel", 0);
            runesPanel.PointerPosition = TutorialPointerPositions.Bottom;
            newRuneTeachingsStep07.AddMaskedElement(runesPanel, true);


            // Completes when the RuneListPanel object becomes active, which is checked by path
            // rather than by a dialog type.
            newRuneTeachingsStep07.CompletedConditions.Add(new GameObjectActiveCondition("UICanvas/PanelContainer/TabPanels/PlayerRuneInventoryPanel/RuneContentContainer/RuneListPanel", true));
            newRuneTeachingsStep07.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART07

            #region PART08
            TutorialStep newRuneTeachingsStep08 = CreateStep(runesConditionStepNumber);
            newRuneTeachingsStep08.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            newRuneTeachingsStep08.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());

            // Steps 08, 11, 12, 15 and 19 pass true as the last message argument, while the other
            // message steps pass false.
            newRuneTeachingsStep08.AddMessage("tutorial_runes_message_4", 0f, true);
            #endregion PART08

            #region PART09
            TutorialStep newRuneTeachingsStep09 = CreateStep(runesConditionStepNumber);
            newRuneTeachingsStep09.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            newRuneTeachingsStep09.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());

            newRuneTeachingsStep09.AddMessage("tutorial_runes_message_5", 0f, false);
            // Masks the screen when this message step completes, so the drag hint in step 10
            // starts from a masked state.
            newRuneTeachingsStep09.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART09

            #region PART10
            TutorialStep newRuneTeachingsStep10 = CreateStep(runesConditionStepNumber);
            newRuneTeachingsStep10.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            newRuneTeachingsStep10.ActivateConditions.Add(new DelayedDialogCondition<HeroDetailsDialog>(0.1f));

            // The slot element is built from this rune element, so the drag end point is tied to
            // whichever rune the animation starts from.
            FirstAvailableRuneMaskedElement tutorialFirstRune = new FirstAvailableRuneMaskedElement();
            MatchingRuneSlotMaskedElement tutorialMatchingRuneSlot = new MatchingRuneSlotMaskedElement(tutorialFirstRune);
            // The drag animation runs from the first available rune to its matching slot, with
            // false as the action's second argument.
            newRuneTeachingsStep10.ActivateActions.Add(new DragAnimationAction(new TutorialDragAnimation()
            {
                StartElement = tutorialFirstRune,
                EndElement = tutorialMatchingRuneSlot,
            }, false));
            newRuneTeachingsStep10.ActivateActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            // Applies the interaction flag to the rune grid and hero rune inventory while the drag
            // is demonstrated.
            SetGameObjectsInteractionAction setNoClickGoStep10 = new SetGameObjectsInteractionAction(new string[] { "RunesGrid", "HeroRuneInventory" }, true);
            newRuneTeachingsStep10.ActivateActions.Add(setNoClickGoStep10);


            // Completes when a rune has been equipped; the pointer is then hidden before the
            // screen is masked again.
            newRuneTeachingsStep10.CompletedConditions.Add(new RuneHasBeenEquippedCondition());
            newRuneTeachingsStep10.CompletedActions.Add(new HidePointerAction());
            newRuneTeachingsStep10.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART10

            #region PART11
            // Twelve steps, 11 through 22, pass this value, and the hand-written offset is also
            // 12; changing how many steps are in that group leaves the offset unchanged unless it
            // is edited too.
            int unlockSecondRuneSlot = Root.StepCount + 12;
            TutorialStep newRuneTeachingsStep11 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep11.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep11.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());
            newRuneTeachingsStep11.AddMessage("tutorial_runes_message_6", 0f, true);
            #endregion PART11

            #region PART12
            TutorialStep newRuneTeachingsStep12 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep12.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep12.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());
            newRuneTeachingsStep12.AddMessage("tutorial_runes_message_7", 0f, true);
            #endregion PART12

            #region PART13
            TutorialStep newRuneTeachingsStep13 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep13.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep13.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());
            newRuneTeachingsStep13.AddMessage("tutorial_runes_message_8", 0f, false);
            newRuneTeachingsStep13.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART13

            #region PART14
            TutorialStep newRuneTeachingsStep14 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep14.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            newRuneTeachingsStep14.ActivateConditions.Add(new DelayedDialogCondition<HeroDetailsDialog>(0.1f));

            // Fresh rune and slot elements are used instead of the step 10 instances, so the
            // second equip picks the first rune that is available at that point.
            FirstAvailableRuneMaskedElement tutorialFirstRune2 = new FirstAvailableRuneMaskedElement();
            MatchingRuneSlotMaskedElement tutorialMatchingRuneSlot2 = new MatchingRuneSlotMaskedElement(tutorialFirstRune2);
            newRuneTeachingsStep14.ActivateActions.Add(new DragAnimationAction(new TutorialDragAnimation()
            {
                StartElement = tutorialFirstRune2,
                EndElement = tutorialMatchingRuneSlot2,
            }, false));
            newRuneTeachingsStep14.ActivateActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            SetGameObjectsInteractionAction setNoClickGoStep14 = new SetGameObjectsInteractionAction(new string[] { "RunesGrid", "HeroRuneInventory" }, true);
            newRuneTeachingsStep14.ActivateActions.Add(setNoClickGoStep14);


            // Completes on a second rune-equipped check, with the same hide-pointer and mask
            // sequence as step 10.
            newRuneTeachingsStep14.CompletedConditions.Add(new RuneHasBeenEquippedCondition());
            newRuneTeachingsStep14.CompletedActions.Add(new HidePointerAction());
            newRuneTeachingsStep14.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART14

            #region PART15
            TutorialStep newRuneTeachingsStep15 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep15.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep15.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());
            newRuneTeachingsStep15.AddMessage("tutorial_runes_message_9", 0f, true);
            #endregion PART15

            #region PART16
            TutorialStep newRuneTeachingsStep16 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep16.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep16.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());
            newRuneTeachingsStep16.AddMessage("tutorial_runes_message_10", 0f, false);
            newRuneTeachingsStep16.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART16

            #region PART17
            TutorialStep newRuneTeachingsStep17 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep17.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep17.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());
            // Highlights a rune slot that already holds a rune, which the two equips in steps 10
            // and 14 provide.
            newRuneTeachingsStep17.AddMaskedElement(new OccupiedRuneSlotMaskedElement(), true);

            newRuneTeachingsStep17.ActivateActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));

            // Applies the interaction flag to all six equip rune buttons, numbered 0 to 5.
            SetGameObjectsInteractionAction setNoClickGoStep17 = new SetGameObjectsInteractionAction(new string[] { "EquipRuneButton0", "EquipRuneButton1", "EquipRuneButton2", "EquipRuneButton3", "EquipRuneButton4", "EquipRuneButton5" }, true);
            newRuneTeachingsStep17.ActivateActions.Add(setNoClickGoStep17);

            // Completes when the HeroInventoryRunePopUp object is active, found by name alone
            // rather than by a full path.
            newRuneTeachingsStep17.CompletedConditions.Add(new GameObjectActiveCondition("HeroInventoryRunePopUp", true));
            newRuneTeachingsStep17.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART17

            #region PART18
            TutorialStep newRuneTeachingsStep18 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep18.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep18.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());
            // The power-up button is looked up by its full path inside HeroInventoryRunePopUp, so
            // step 17 has to have opened that popup first.
            newRuneTeachingsStep18.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/HeroContextContainer/RuneContextContainer/HeroInventoryRunePopUp/PopupContainer/ButtonBar/PowerUpButton"), true);

            // Completes when the cloned rune power-up popup object becomes active.
            newRuneTeachingsStep18.CompletedConditions.Add(new GameObjectActiveCondition("RunePowerUpPopup(Clone)", true));
            newRuneTeachingsStep18.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART18

            #region PART19
            TutorialStep newRuneTeachingsStep19 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep19.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep19.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());
            newRuneTeachingsStep19.AddMessage("tutorial_runes_message_11", 0f, true);
            #endregion PART19

            #region PART20
            // Like the other message steps with false, this one masks the screen on completion.
            TutorialStep newRuneTeachingsStep20 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep20.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep20.ActivateConditions.Add(new DialogCondition<HeroDetailsDialog>());
            newRuneTeachingsStep20.AddMessage("tutorial_runes_message_12", 0f, false);
            newRuneTeachingsStep20.CompletedActions.Add(new MaskElementAction(new TutorialEverythingMaskedElement()));
            #endregion PART20

            #region PART21
            TutorialStep newRuneTeachingsStep21 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep21.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            // Activates only while the rune power-up popup is up, not on the hero details dialog
            // like the steps before it.
            newRuneTeachingsStep21.ActivateConditions.Add(new PopupCondition<RunePowerUpPopupDialog>());
            SimpleUIMaskedElement powerUpSCButton = new SimpleUIMaskedElement("UICanvas/Background/SCButtonContainer/SCPowerupButton");
            // The button lives in the popup, so it is resolved through the "UICameraRunes" camera
            // and flagged with IsPopup.
            powerUpSCButton.CameraName = "UICameraRunes";
            powerUpSCButton.IsPopup = true;
            newRuneTeachingsStep21.AddMaskedElement(powerUpSCButton, true);

            // Completes through the rune-upgraded check with argument 3.
            newRuneTeachingsStep21.CompletedConditions.Add(new RuneHasBeenUpgradedCondition(3));
            #endregion PART21

            #region PART22
            TutorialStep newRuneTeachingsStep22 = CreateStep(unlockSecondRuneSlot);
            newRuneTeachingsStep22.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));

            // Shows the final message while the power-up popup is still open and has no completed
            // conditions.
            newRuneTeachingsStep22.ActivateConditions.Add(new PopupCondition<RunePowerUpPopupDialog>());
            newRuneTeachingsStep22.AddMessage("tutorial_runes_message_13", 0f, false);
            #endregion PART22

            #region PART23
            // Has no activate conditions; on activation it removes all masking placed by the
            // earlier steps.
            TutorialStep newRuneTeachingsStep23 = CreateStep();
            newRuneTeachingsStep23.DisableConditions.Add(new PlayerLevelCondition(3, NumericCheckTypes.GreaterThan));
            newRuneTeachingsStep23.ActivateActions.Add(new UnMaskEverythingAction());
            #endregion PART23

            #region PART24
            // The only step without the level disable condition; on completion it passes null to
            // SetTutorialFlowLockAction.
            TutorialStep newRuneTeachingsStep24 = CreateStep();
            newRuneTeachingsStep24.CompletedActions.Add(new SetTutorialFlowLockAction(null));
            #endregion PART24
        }
    }
}
