/*
 * Base for tutorial definitions: the constructor builds a grouped root step for the given group,
 * then calls the subclass's CreateTutorial, which builds its steps through CreateStep so each step
 * gets the root as its parent.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.GeneralUtilities.Content;
using ElroRia.RiftWorlds.MetaLoop.BattleResults;
using ElroRia.RiftWorlds.MetaLoop.Tutorial;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials
{
    public abstract class ATutorial
    {
        private readonly BaseTutorialStep root;

        public BaseTutorialStep Root
        {
            get { return root; }
        }

        protected ATutorial(TutorialGroups group)
        {
            root = new GroupedTutorialStep(group, null);
            // CreateTutorial runs before any subclass constructor body, so it must not rely on
            // state that body sets.
            CreateTutorial();
        }

        protected abstract void CreateTutorial();

        protected TutorialStep CreateStep()
        {
            return new TutorialStep(root);
        }

        /// <summary>
        /// The resume index goes into an Init hook on the new step, which sets the root group's
        /// step to that index.
        /// </summary>
        protected TutorialStep CreateStep(int resumeIndex)
        {
            return new TutorialStep(root, resumeIndex);
        }
    }
}
