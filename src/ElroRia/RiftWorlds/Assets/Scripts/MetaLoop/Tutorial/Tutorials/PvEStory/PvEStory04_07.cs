/*
 * Builds four story steps for battle 407, alternating YUKI and TRINITY with keys pve_story_4_7_0
 * to pve_story_4_7_3; only the fourth step passes false as its first flag, and only the TRINITY
 * steps pass true as the third.
 */
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;


namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.PvEStory
{
public class PvEStory04_07 : PvEStoryTutorial
{
	public PvEStory04_07() : base(RiftWorlds.RiftWorldsClient.Tutorial.Enums.TutorialGroups.PVE_STORY_4_7) {}

	protected override void CreateTutorial()
	{
		CreatePvEStoryTutorial(407, new PvEStoryStep(true, Characters.YUKI, false, "pve_story_4_7_0"), new PvEStoryStep(true, Characters.TRINITY, true, "pve_story_4_7_1"), new PvEStoryStep(true, Characters.YUKI, false, "pve_story_4_7_2"), new PvEStoryStep(false, Characters.TRINITY, true, "pve_story_4_7_3"));
	}
}
}
