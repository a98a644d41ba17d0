/*
 * Teaches the auto-skill toggle during battle 106 in three steps. The first waits until the fight
 * phase dialog is shown, the team has an ultimate skill, one second has passed and auto-skill is
 * off; it then pauses the battle and shows a message. The second masks the autoplay button and
 * completes once auto-skill is on, unpausing the battle and removing the mask. The third runs the
 * flow lock action.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;


namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
/// <summary>
/// In battle on battle battle 106
/// with ultimate ability
/// </summary>
public class AutoSkillTutorial : ATutorial
{
	public AutoSkillTutorial() : base(TutorialGroups.AUTOSKILL)
	{}


	protected override void CreateTutorial()
	{
		// curStepNr stays 0 and is only passed to the second CreateStep call.
		int curStepNr = 0;

		TutorialStep step = CreateStep();
		// Turning auto-skill on before the prompt, or going back to the drop phase dialog,
		// disables the step.
		step.DisableConditions.Add(new AutoSkillStateCondition(true));
		step.DisableConditions.Add(new DialogCondition<DropPhaseDialog>());
		step.ActivateConditions.Add(new DialogCondition<FightPhaseDialog>());
		step.ActivateConditions.Add(new BattleCondition(106));
		step.ActivateConditions.Add(new TeamHasUltimateSkillCondition());
		step.ActivateConditions.Add(new DelayedTutorialCondition(1f));
		step.ActivateConditions.Add(new AutoSkillStateCondition(false));
		step.ActivateActions.Add(new PauseBattleAction(true));
		step.AddMessage("tutorial_autoskill_message", 0f, false);


		step = CreateStep(curStepNr);
		step.DisableConditions.Add(new AutoSkillStateCondition(true));
		step.DisableConditions.Add(new DialogCondition<DropPhaseDialog>());
		step.AddMaskedElement(new SimpleUIMaskedElement("UICanvas/AutoplayButton") { CameraName = "UICamera" }, true);
		step.CompletedConditions.Add(new AutoSkillStateCondition(true));
		step.CompletedActions.Add(new PauseBattleAction(false));
		step.CompletedActions.Add(new UnMaskEverythingAction());

		step = CreateStep();
		step.CompletedActions.Add(new SetTutorialFlowLockAction(null));
	}
}
}
