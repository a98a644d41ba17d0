/*
 * Creates one child object under the hero for each skill in its repository, named after the skill,
 * and gives each a SkillReactEntity tied to the hero, its object and that skill.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Entities.api;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl.ComponentBuilders
{
	public class HeroSkillComponentBuilder : IHeroEntityComponentBuilder
	{
		public void BuildComponent(HeroEntityConstructionVO constructionVo)
        {
            Transform skillsParent = constructionVo.HeroGameObject.transform;

            // When the skill list is empty, the loop adds no children.
            var skills = constructionVo.Hero.SkillRepository.GetSkills();
            for (int index = 0; index < skills.Count; index++)
            {
                ISkillEntity skill = skills[index];

                GameObject skillGO = new GameObject("Skill_" + skill.SkillName);
                // Passing false keeps the child's default local transform, so it sits at the
                // hero's origin.
                skillGO.transform.SetParent(skillsParent, false);

                SkillReactEntity skillReactEntity = skillGO.AddComponent<SkillReactEntity>();
                skillReactEntity.Init(constructionVo.Hero, constructionVo.HeroGameObject, skill);
            }
        }
	}
}
