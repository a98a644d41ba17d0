/*
 * Registers the story tutorial for battle 306: one PvEStoryStep with TRINITY and message key
 * pve_story_3_6, built by the base class.
 */
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;


namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.PvEStory
{
public class PvEStory03_06 : PvEStoryTutorial
{
	public PvEStory03_06() : base(TutorialGroups.PVE_STORY_3_6) {}

	protected override void CreateTutorial()
	{
		CreatePvEStoryTutorial(306, new PvEStoryStep(true, Characters.TRINITY, true, "pve_story_3_6"));
	}
}
}
