/*
 * Registers the story tutorial for battle 102: one PvEStoryStep with TRINITY and message key
 * pve_story_1_2, built by the base class.
 */
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;


namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.PvEStory
{
public class PvEStory01_02 : PvEStoryTutorial
{
	public PvEStory01_02() : base(TutorialGroups.PVE_STORY_1_2)
	{}

	protected override void CreateTutorial()
	{
		CreatePvEStoryTutorial(102, new PvEStoryStep(true, Characters.TRINITY, true, "pve_story_1_2"));
	}
}
}
