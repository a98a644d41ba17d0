using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs
{
    /// <summary>
    /// A hero's state in the fight: what it is busy with and the skills it can use by itself.
    /// </summary>
    public class HeroBattleVO
    {
        private readonly List<IReactSkillEntity> skills = new List<IReactSkillEntity>();

        public UnitStates State { get; set; }

        public IReadOnlyList<IReactSkillEntity> Skills
        {
            get { return skills; }
        }

        public void RegisterSkill(IReactSkillEntity skill)
        {
            skills.Add(skill);
        }
    }
}
