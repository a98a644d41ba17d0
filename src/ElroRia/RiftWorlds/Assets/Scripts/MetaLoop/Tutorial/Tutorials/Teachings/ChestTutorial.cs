/*
 * Shows one chest message on the battle result dialog when its context is a PvP result, chests are
 * unlocked, the last battle was not lost and NumberOfNormalChestsCondition(1) holds. The step then
 * runs the flow lock action on completion.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.BattleResults;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;


namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
/// <summary>
/// in battlereport after a won battle
/// with the first chest
/// </summary>
public class ChestTutorial : ATutorial
{
	public ChestTutorial() : base(TutorialGroups.Chest_01)
	{}


	protected override void CreateTutorial()
	{
		TutorialStep step = CreateStep();
		step.ActivateConditions.Add(new DialogCondition<BattleResultDialog>());
		// The context checked here is PvPResultScreenContext, whereas BattleLostTutorial checks
		// PvEResultScreenContext on the same dialog.
		step.ActivateConditions.Add(new DialogContextCondition<PvPResultScreenContext>());
		step.ActivateConditions.Add(new ContentUnlockedCondition(ContentGateTypes.Chests));
		step.ActivateConditions.Add(new LastBattleLostCondition(false));
		step.ActivateConditions.Add(new NumberOfNormalChestsCondition(1));
		step.AddMessage("tutorial_chest_message", 0f, false);
		step.CompletedActions.Add(new SetTutorialFlowLockAction(null));
	}
}
}
