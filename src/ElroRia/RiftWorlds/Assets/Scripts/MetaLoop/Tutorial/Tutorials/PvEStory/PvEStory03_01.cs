/*
 * Registers the story tutorial for battle 301: one PvEStoryStep with TRINITY and message key
 * pve_story_3_1, built by the base class.
 */
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;


namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.PvEStory
{
public class PvEStory03_01 : PvEStoryTutorial
{
	public PvEStory03_01() : base(TutorialGroups.PVE_STORY_3_1) {}

	protected override void CreateTutorial()
	{
		CreatePvEStoryTutorial(301, new PvEStoryStep(true, Characters.TRINITY, true, "pve_story_3_1"));
	}
}
}
