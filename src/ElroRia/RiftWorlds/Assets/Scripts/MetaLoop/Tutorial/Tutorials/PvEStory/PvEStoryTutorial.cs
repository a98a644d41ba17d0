/*
 * Turns an ordered list of story messages into one tutorial step each, all bound to a single PvE
 * battle; subclasses call CreatePvEStoryTutorial from CreateTutorial. Each step activates in that
 * battle, either with the drop phase dialog open or after the battle ends without a loss. It then
 * shows its message and completes when the message box closes. Opening the home screen or reaching
 * progress for the battle disables every step.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.HomeScreen;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;


namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.PvEStory
{
public abstract class PvEStoryTutorial : ATutorial
{
	protected PvEStoryTutorial(TutorialGroups group) : base(group)
	{}

	protected void CreatePvEStoryTutorial(int battleId, params PvEStoryStep[] steps)
	{
		PvEStoryStep curStep = null;
		PvEStoryStep nextStep = null;

		// With an empty steps array the loop runs zero times and no tutorial step is created.
		for (var i = 0; i < steps.Length; i++)
		{
			curStep = steps[i];
			// nextStep is null for the last entry; it decides whether the message may be hidden
			// and whether a battle-start step also gets battle-end completion conditions.
			nextStep = steps.Length > i + 1 ? steps[i + 1] : null;

			var step = CreateStep();
			step.HookActions[TutorialHooks.TUTORIALMESSAGEBOX_CLOSED] = new SetTutorialStepAction(Root.Group, 0);

			// disable tutorial when player is not at the level anymore
			step.DisableConditions.Add(new DialogCondition<HomeScreenDialog>());
			step.DisableConditions.Add(new PvEProgressReachedCondition(battleId, true));

			if (curStep.AtBattleStart)
			{
				// hack to prevent tutorial to immediately disable itself, because tutorial_battle_started hook gets fired when
				// battleview loads -> isn't yet hidden by dialogs

				step.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());

				if (nextStep == null)
				{
					// automatically close tutorial etc. when battle is over

					step.CompletedConditions.Add(new BattleEndCondition());
					step.CompletedConditions.Add(new LastBattleLostCondition(false));
				}
			}
			else
			{
				step.ActivateConditions.Add(new BattleEndCondition());
				step.ActivateConditions.Add(new LastBattleLostCondition(false));

				// pause when won battle
				step.ActivateActions.Add(new PauseBattleAction(true));
				step.CompletedActions.Add(new PauseBattleAction(false));
			}

			step.ActivateConditions.Add(new BattleCondition(battleId));
			// PreventHiding is true only when a next step exists in the same phase: for
			// AtBattleStart values true, true, true, false it comes out as true, true, false,
			// false.
			step.ActivateActions.Add(new ShowMessageAction(
				new TutorialMessage(curStep.Message)
				{
					Delay           = 0f,
					PreventHiding   = nextStep != null && curStep.AtBattleStart == nextStep.AtBattleStart,
					Character       = curStep.Character,
					LeftSide        = curStep.LeftSide
				}));

			step.CompletedConditions.Add(new MessageBoxClosedCondition());

			step.ActivateActions.Add(new SetTutorialFlowLockAction(null));
		}
	}
}
}
