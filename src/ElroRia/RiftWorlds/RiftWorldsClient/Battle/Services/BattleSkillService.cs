using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// The skills a hero uses by itself in battle (those it registered, ultimates aside): which one
    /// runs, and which could start on the hero's target now, one that is in reach and whose rules
    /// (its cooldown first) allow it; and its ultimate skill.
    /// </summary>
    public class BattleSkillService
    {
        public bool IsHeroExecutingSkill(HeroAdapter hero)
        {
            return GetExecutingSkill(hero) != null;
        }

        public IReactSkillEntity GetExecutingSkill(HeroAdapter hero)
        {
            foreach (IReactSkillEntity skill in hero.HeroBattleVO.Skills)
            {
                if (skill.IsExecuting)
                {
                    return skill;
                }
            }
            return null;
        }

        /// <summary>
        /// The hero's ultimate skill; null when it has none.
        /// </summary>
        public IReactSkillEntity GetUltimateSkill(HeroAdapter hero)
        {
            foreach (IReactSkillEntity skill in hero.HeroBattleVO.Skills)
            {
                if (skill.Configuration.Type == SkillTypes.ULTIMATE)
                {
                    return skill;
                }
            }
            return null;
        }

        public bool HasUltimateSkill(HeroAdapter hero)
        {
            return GetUltimateSkill(hero) != null;
        }

        public bool HasActivateableSkills(HeroAdapter hero)
        {
            return GetActivatableSkills(hero).Count > 0;
        }

        /// <summary>
        /// The hero's skills that could start on its target now, in the order it registered them;
        /// none while it is stunned or has no living target.
        /// </summary>
        public List<IReactSkillEntity> GetActivatableSkills(HeroAdapter hero)
        {
            List<IReactSkillEntity> activatable = new List<IReactSkillEntity>();
            ITarget target = hero.CurrentTarget;
            if (hero.IsStunned || target == null || !target.IsAlive)
            {
                return activatable;
            }

            foreach (IReactSkillEntity skill in GetOwnSkills(hero))
            {
                if (IsInRange(hero, skill, target) && skill.IsActivateable(target))
                {
                    activatable.Add(skill);
                }
            }
            return activatable;
        }

        /// <summary>
        /// Whether the hero's target is in reach of all its skills.
        /// </summary>
        public bool AreAllSkillsInRange(HeroAdapter hero)
        {
            ITarget target = hero.CurrentTarget;
            if (target == null)
            {
                return false;
            }
            return GetOwnSkills(hero).TrueForAll(skill => IsInRange(hero, skill, target));
        }

        private static bool IsInRange(HeroAdapter hero, IReactSkillEntity skill, ITarget target)
        {
            return DistanceHelper.GetDistanceBetweenEntities(hero, target) <= skill.Configuration.Range;
        }

        private static List<IReactSkillEntity> GetOwnSkills(HeroAdapter hero)
        {
            List<IReactSkillEntity> skills = new List<IReactSkillEntity>();
            foreach (IReactSkillEntity skill in hero.HeroBattleVO.Skills)
            {
                if (skill.Configuration.Type != SkillTypes.ULTIMATE)
                {
                    skills.Add(skill);
                }
            }
            return skills;
        }
    }
}
