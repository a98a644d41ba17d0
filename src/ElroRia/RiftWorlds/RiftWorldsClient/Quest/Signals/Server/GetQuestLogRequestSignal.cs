using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals.Server
{
    /// <summary>
    /// Asks the server for the player's quests of the given lists.
    /// </summary>
    public class GetQuestLogRequestSignal : Signal<IList<QuestTypes>>
    {
    }
}
