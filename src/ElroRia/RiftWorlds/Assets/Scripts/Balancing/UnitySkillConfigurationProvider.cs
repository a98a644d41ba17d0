/*
 * Loads the skill collection asset on first use and turns it into a dictionary of skill
 * configurations keyed by skill id. While parsing, each skill's triggers are registered in
 * TriggerCollectionDataStore and its react data is attached to its configuration. Both of these
 * side effects therefore happen on the first load only.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnitySkillConfigurationProvider : ExternalService, ISkillConfigurationProvider
    {
        #region Constants
        public const string SkillCollectionConfigurationPath = "Configuration/Skills/SkillCollection";
        #endregion

        #region Members

        /// <summary>
        /// Stays null until the first load, and null is the only signal that loading is still
        /// needed.
        /// </summary>
        private Dictionary<int, SkillConfigurationVO> skills;

        #endregion

        #region API methods

        public Dictionary<int, SkillConfigurationVO> GetSkillConfigurations()
        {
            EnsureLoaded();

            return skills;
        }

        /// <summary>
        /// Public so that callers can force the load, and with it the trigger registration, before
        /// the first GetSkillConfigurations call.
        /// </summary>
        public void EnsureLoaded()
        {
            if (skills == null)
            {
                LoadConfigurations();
            }
        }

        #endregion

        #region Helpers

        private void LoadConfigurations()
        {
            SkillCollectionSO skillCollection = ResourceManager.Get<SkillCollectionSO>(SkillCollectionConfigurationPath);

            ParseSkills(skillCollection.Skills);
        }

        private void ParseSkills(List<SkillConfigurationSO> skillConfigs)
        {
            // A new dictionary replaces any earlier one. An empty skill list yields an empty,
            // non-null dictionary, which already counts as loaded.
            skills = new Dictionary<int, SkillConfigurationVO>();
            for (int i = 0; i < skillConfigs.Count; i++)
            {
                SkillConfigurationSO skillConfig = skillConfigs[i];
                int id = skillConfig.Configuration.Id;
                TriggerCollectionDataStore.SetSkillCollection(id, skillConfig.Triggers);
                SkillConfigurationVO configuration = skillConfig.Configuration;
                configuration.ReactData = skillConfig.ToReactVo();

                // Uses indexer assignment rather than Add, so two skills with the same id do not
                // throw, and the later one in the list wins the dictionary slot.
                skills[id] = configuration;
            }
        }
        #endregion
    }

}
