/*
 * Implements IQuestGuideResolver with no state. Every Guide call, whatever the quest, dispatches
 * OpenDialogSignal for DialogNames.ADVENTURE with a null TransitionContext. The two other
 * resolvers shown here always pass a context object instead.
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
    /// Guides to the world map, where battles are won and stars earned.
    /// </summary>
    public class WorldMapGuideResolver : IQuestGuideResolver
    {
        public void Guide(QuestConfigurationVO quest)
        {
            SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.ADVENTURE, null);
        }
    }
}
