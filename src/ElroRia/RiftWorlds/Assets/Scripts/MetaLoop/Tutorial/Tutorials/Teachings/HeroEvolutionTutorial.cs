/*
 * Defines a one-step tutorial for the HeroEvolution group, with activate conditions on the hero
 * upgrade dialog and on whether the hero in that dialog's context can be evolved.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials;
using ElroRia.RiftWorlds.MetaLoop.HeroUpgrade;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
    public class HeroEvolutionTutorial : ATutorial
    {
        public HeroEvolutionTutorial() : base(TutorialGroups.HeroEvolution)
        {
        }

        protected override void CreateTutorial()
        {
            // This is the only step, despite its name. It uses the second heromaxlevel message
            // key, while HeroMaxLevelTutorial uses the first.
            var lastStep = CreateStep();
            lastStep.ActivateConditions.Add(new DialogCondition<HeroUpgradeDialog>());
            lastStep.ActivateConditions.Add(new HeroInContextCanBeEvolvedCondition());
            lastStep.AddMessage("tutorial_heromaxlevel_message_2");
            lastStep.CompletedActions.Add(new SetTutorialFlowLockAction());
        }
    }
}
