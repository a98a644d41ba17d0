/*
 * Sets up a one-step tutorial for the MaxLevelTutorial group on the battle result dialog. Its
 * activate conditions check the dialog type, a PvE result screen context, the unlocked hero evolve
 * slide button gate, whether any hero can be evolved, and whether a named scene object is active.
 * It then shows a message key and adds the flow-lock action on completion.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials;
using ElroRia.RiftWorlds.MetaLoop.BattleResults;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
    /// <summary>
    /// This tutorial will announce to the player that heroes can be upgraded once they have reached a certain level
    /// </summary>
    public class HeroMaxLevelTutorial : ATutorial
    {
        public HeroMaxLevelTutorial() : base(TutorialGroups.MaxLevelTutorial)
        {
        }

        protected override void CreateTutorial()
        {
            var lastStep = CreateStep();
            lastStep.ActivateConditions.Add(new DialogCondition<BattleResultDialog>());
            lastStep.ActivateConditions.Add(new DialogContextCondition<PvEResultScreenContext>());
            lastStep.ActivateConditions.Add(new ContentUnlockedCondition(ContentGateTypes.HeroEvolveSlideButton));
            lastStep.ActivateConditions.Add(new AnyHeroCanBeEvolvedCondition());
            // Unity appends "(Clone)" to the name of an instantiated GameObject, so this name
            // matches a spawned copy of the HeroXPGain object rather than one named exactly
            // HeroXPGain.
            lastStep.ActivateConditions.Add(new GameObjectActiveCondition("HeroXPGain(Clone)"));
            lastStep.AddMessage("tutorial_heromaxlevel_message_1");
            lastStep.CompletedActions.Add(new SetTutorialFlowLockAction());
        }
    }
}
