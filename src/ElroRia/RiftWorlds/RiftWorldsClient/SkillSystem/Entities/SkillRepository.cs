/*
 * Collects a hero's skill configurations from the four skill ids of its behaviour configuration.
 * Only ids that resolve to a configuration with a non-empty ReactData asset path are kept. The
 * list is filled once in the constructor and exposed read-only. ContainsSkill queries it by
 * category.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Entities
{
    /// <summary>
    /// The skills a hero takes into battle: those of its configuration that have a behaviour tree to run.
    /// An ultimate skill also counts as of the ULTIMATE_SKILL category.
    /// </summary>
    public class SkillRepository
    {
        private readonly List<ISkillEntity> skills = new List<ISkillEntity>();

        public SkillRepository(HeroBehaviourConfigurationVO behaviour)
        {
            // The order is basic, extra, awakened, ultimate, and GetSkills keeps that order;
            // skipped ids simply leave gaps out.
            Add(behaviour.BasicSkillId);
            Add(behaviour.ExtraSkillId);
            Add(behaviour.AwakenedSkillId);
            Add(behaviour.UltimateSkillId);
        }

        public IReadOnlyList<ISkillEntity> GetSkills()
        {
            return skills;
        }

        public bool ContainsSkill(SkillCategory category)
        {
            return skills.Exists(skill =>
            {
                // The cast holds because Add only ever stores SkillConfigurationVO objects.
                SkillConfigurationVO configuration = (SkillConfigurationVO)skill;
                // && binds tighter than ||, so an ULTIMATE-type skill satisfies an ULTIMATE_SKILL
                // query whatever its own Category is.
                return configuration.Category == category || category == SkillCategory.ULTIMATE_SKILL && configuration.Type == SkillTypes.ULTIMATE;
            });
        }

        private void Add(int skillId)
        {
            // An id of 0 or less is never looked up, and a missing configuration or one without an
            // asset path is dropped.
            SkillConfigurationVO configuration = skillId > 0 ? ServiceRegistry.Get<SkillConfigurationService>().GetSkillConfiguration(skillId) : null;
            if (configuration != null && !string.IsNullOrEmpty(configuration.ReactData.AssetPath))
            {
                skills.Add(configuration);
            }
        }
    }
}
