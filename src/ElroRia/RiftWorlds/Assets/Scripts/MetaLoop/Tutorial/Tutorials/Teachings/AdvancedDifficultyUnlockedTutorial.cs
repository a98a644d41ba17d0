/*
 * Shows one message on the world map once PvE progress for RIFTWORLD_1 has reached the ADVANCED
 * difficulty, then runs the flow lock action when the step completes.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.WorldMap;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;


namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
/// <summary>
/// on advance Difficulty unlocked advance again on worldmap
/// </summary>
public class AdvancedDifficultyUnlockedTutorial : ATutorial
{
	public AdvancedDifficultyUnlockedTutorial() : base(TutorialGroups.Advanced)
	{}


	protected override void CreateTutorial()
	{
		TutorialStep step = CreateStep();
		step.ActivateConditions.Add(new DialogCondition<WorldMapDialog>());
		step.ActivateConditions.Add(new PvEProgressReachedCondition(Worlds.RIFTWORLD_1, PvEDifficulties.ADVANCED));
		step.AddMessage("tutorial_advanceddifficultyunlocked_message_1", 0f, false);
		// The flow lock action runs here on completion, whereas PvEStoryTutorial adds it to the
		// activate actions.
		step.CompletedActions.Add(new SetTutorialFlowLockAction(null));
	}
}
}
