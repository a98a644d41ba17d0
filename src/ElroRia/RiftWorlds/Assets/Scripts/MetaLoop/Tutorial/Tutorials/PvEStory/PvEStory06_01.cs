/*
 * Registers the story tutorial for battle 601: one PvEStoryStep with TRINITY and message key
 * pve_story_6_1, built by the base class.
 */
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;


namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.PvEStory
{
public class PvEStory06_01 : PvEStoryTutorial
{
	public PvEStory06_01() : base(TutorialGroups.PVE_STORY_6_1) {}

	protected override void CreateTutorial()
	{
		CreatePvEStoryTutorial(601, new PvEStoryStep(true, Characters.TRINITY, true, "pve_story_6_1"));
	}
}
}
