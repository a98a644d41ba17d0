using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs
{
    /// <summary>
    /// A skill of the skill configuration: its name and texts, kind, use, reach, cooldown and whether the
    /// hero stands still while using it; ReactData is filled from the skill's asset when it loads.
    /// </summary>
    [Serializable]
    public class SkillConfigurationVO
    {
        public int Id;
        public string Name;
        public SkillCategory Category;
        public SkillTypes Type;
        public float Range;
        public float Cooldown;
        public bool BlocksWalking;

        [NonSerialized]
        public ReactVO ReactData;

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
