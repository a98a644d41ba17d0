/*
 * Unity asset that holds quest configurations in an array that starts empty rather than null.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class QuestsConfigurationSO : ScriptableObject
    {

        public QuestConfigurationVO[] Quests = new QuestConfigurationVO[]{};
    }
}
