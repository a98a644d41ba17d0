/*
 * Shows two messages on PvE result screens after lost battles, separated by a step that waits for
 * a fight phase. The first loss shows tutorial_losing_message_1. The middle step activates when
 * the fight phase dialog opens, and a later loss then shows tutorial_losing_message_2. Each of the
 * three steps runs the flow lock action on completion.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.BattleResults;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;


namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
/// <summary>
/// in battlereport with losing
/// </summary>
public class BattleLostTutorial : ATutorial
{
	public BattleLostTutorial() : base(TutorialGroups.LOSE)
	{}

	protected override void CreateTutorial()
	{
		TutorialStep step = CreateStep();
		step.ActivateConditions.Add(new DialogCondition<BattleResultDialog>());
		step.ActivateConditions.Add(new DialogContextCondition<PvEResultScreenContext>());
		step.ActivateConditions.Add(new LastBattleLostCondition());
		step.AddMessage("tutorial_losing_message_1", 0f, false);
		step.CompletedActions.Add(new SetTutorialFlowLockAction(null));

		// This step shows no message and only requires the fight phase dialog, so the second
		// message waits until another battle has been entered.
		step = CreateStep();
		step.ActivateConditions.Add(new DialogCondition<FightPhaseDialog>());
		step.CompletedActions.Add(new SetTutorialFlowLockAction(null));

		step = CreateStep();
		step.ActivateConditions.Add(new DialogCondition<BattleResultDialog>());
		step.ActivateConditions.Add(new DialogContextCondition<PvEResultScreenContext>());
		step.ActivateConditions.Add(new LastBattleLostCondition());
		step.AddMessage("tutorial_losing_message_2", 0f, false);
		step.CompletedActions.Add(new SetTutorialFlowLockAction(null));
	}
}
}
