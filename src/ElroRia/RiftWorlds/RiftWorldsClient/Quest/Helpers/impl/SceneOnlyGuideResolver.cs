/*
 * Implements IQuestGuideResolver by always opening the one dialog fixed at construction and
 * ignoring the quest passed to Guide. The dialog name is stored once in a readonly field. Each
 * Guide call dispatches OpenDialogSignal through SignalRegistry with that name and a new, plain
 * TransitionContext.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.api;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.impl
{
    /// <summary>
    /// Guides to one dialog, whatever the quest.
    /// </summary>
    public class SceneOnlyGuideResolver : IQuestGuideResolver
    {
        private readonly DialogNames dialog;

        public SceneOnlyGuideResolver(DialogNames dialog)
        {
            this.dialog = dialog;
        }

        public void Guide(QuestConfigurationVO quest)
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(dialog, new TransitionContext());
        }
    }
}
