/*
 * React configuration extended with a skill configuration value and a trigger collection that
 * starts empty.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.Config
{
    public class SkillConfigurationSO : Assets.Scripts.Config.ReactConfigurationSO
    {
        public SkillConfigurationVO Configuration;
        public TriggerCollection Triggers = new TriggerCollection();
    }
}
