/*
 * Loads quest configurations from one asset on first request and caches them keyed by quest Id.
 * Loading is split into a virtual step that fetches the asset and a private step that rebuilds the
 * dictionary. Later calls return the cached instance.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityQuestConfigurationProvider : ExternalService, IQuestConfigurationProvider
    {
        public const string ConfigurationPath = "Configuration/QuestConfiguration";

        private Dictionary<int, QuestConfigurationVO> quests;

        public UnityQuestConfigurationProvider()
        {
        }

        public Dictionary<int, QuestConfigurationVO> GetQuestConfigurations()
        {
            if (quests == null)
            {
                LoadConfigurations();
            }
            return quests;
        }

        protected virtual void LoadConfigurations()
        {
            QuestsConfigurationSO questConfiguration = ResourceManager.Get<QuestsConfigurationSO>(ConfigurationPath);
            ParseQuests(questConfiguration);
        }

        private void ParseQuests(QuestsConfigurationSO questConfiguration)
        {
            // A fresh dictionary replaces the cache before filling, so each parse starts empty. If
            // Add throws on a duplicate Id, the entries added so far remain as the cache and later
            // calls return them.
            quests = new Dictionary<int, QuestConfigurationVO>();
            for (int i = 0; i < questConfiguration.Quests.Length; i++)
            {
                QuestConfigurationVO questConfigurationVO = questConfiguration.Quests[i];
                quests.Add(questConfigurationVO.Id, questConfigurationVO);
            }
        }
	}
}
