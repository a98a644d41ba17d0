using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs
{
    /// <summary>
    /// A skill of the skill configuration: its name and texts, kind, use, reach, cooldown and whether the
    /// hero stands still while using it; ReactData is filled from the skill's asset when it loads.
    /// </summary>
    [Serializable]
    public class SkillConfigurationVO : ISkillEntity
    {
        public int Id;
        public string Name;
        public SkillCategory Category;
        public SkillTypes Type;
        public float Range;
        public LevelRangeVO Cooldown = new LevelRangeVO();
        public bool BlocksWalking;

        [NonSerialized]
        public ReactVO ReactData;

        int ISkillEntity.SkillId
        {
            get { return Id; }
        }

        string ISkillEntity.SkillName
        {
            get { return Name; }
        }

        public string NameLocaTag
        {
            get { return "skill_name_" + Id; }
        }

        public string DescriptionLocaTag
        {
            get { return "skill_description_" + Id; }
        }

        public string ShortDescriptionLocaTag
        {
            get { return "skill_shortdescription_" + Id; }
        }
    }
}
