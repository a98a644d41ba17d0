using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// A hero's skills from its configuration's behaviour.
    /// </summary>
    public class HeroSkillService
    {
        /// <summary>
        /// The hero's basic, extra, ultimate and awakened skills, in that order, those it has.
        /// </summary>
        public InternalList<SkillConfigurationVO> GetSkillConfigs(HeroConfigurationVO hero)
        {
            InternalList<SkillConfigurationVO> skills = new InternalList<SkillConfigurationVO>();
            foreach (int skillId in new[] { hero.Behaviour.BasicSkillId, hero.Behaviour.ExtraSkillId, hero.Behaviour.UltimateSkillId, hero.Behaviour.AwakenedSkillId })
            {
                SkillConfigurationVO skill = ServiceRegistry.Get<SkillConfigurationService>().GetSkillConfiguration(skillId);
                if (skill != null)
                {
                    skills.Add(skill);
                }
            }
            return skills;
        }

        /// <summary>
        /// The leader skill of a hero configuration; null when it has none.
        /// </summary>
        public SkillConfigurationVO GetLeaderSkillConfiguration(int heroConfigId)
        {
            HeroConfigurationVO hero = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(heroConfigId);
            return ServiceRegistry.Get<SkillConfigurationService>().GetSkillConfiguration(hero.Behaviour.LeaderSkillId);
        }

        /// <summary>
        /// Null also for no hero, such as the leader of an empty team.
        /// </summary>
        public SkillConfigurationVO GetLeaderSkillConfiguration(HeroVO hero)
        {
            return hero != null ? GetLeaderSkillConfiguration(hero.ConfigId) : null;
        }
    }
}
