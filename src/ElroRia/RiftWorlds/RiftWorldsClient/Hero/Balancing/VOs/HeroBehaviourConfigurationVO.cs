using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs
{
    /// <summary>
    /// How a hero acts in battle: the Resources path of its AI's behaviour tree and the ids of its
    /// skills in the skill configuration (0 for none).
    /// </summary>
    [Serializable]
    public class HeroBehaviourConfigurationVO
    {
        public string PathReactAI;
        public int BasicSkillId;
        public int ExtraSkillId;
        public int UltimateSkillId;
        public int AwakenedSkillId;
        public int LeaderSkillId;
    }
}
