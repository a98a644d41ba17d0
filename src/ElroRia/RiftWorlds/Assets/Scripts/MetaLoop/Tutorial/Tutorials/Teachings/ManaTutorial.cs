/*
 * Defines a one-step tutorial for the ManaTutorial group during the drop phase. The step activates
 * on the drop-phase dialog together with a mana amount check, shows the mana message key, and adds
 * the flow-lock action on completion.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions.Abstract;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
    public class ManaTutorial : ATutorial
    {
        public ManaTutorial() : base(TutorialGroups.ManaTutorial)
        {
        }

        protected override void CreateTutorial()
        {
            var firstStep = CreateStep();
            firstStep.ActivateConditions.Add(new DialogCondition<DropPhaseDialog>());
            // With LessThanOrEqual, the bound 2 itself counts: a mana amount of exactly 2 meets
            // the check, as does any smaller amount.
            firstStep.ActivateConditions.Add(new ManaAmountCondition(2, NumericCheckTypes.LessThanOrEqual));
            firstStep.AddMessage("tutorial_mana_message");
            firstStep.CompletedActions.Add(new SetTutorialFlowLockAction());
        }
    }
}
