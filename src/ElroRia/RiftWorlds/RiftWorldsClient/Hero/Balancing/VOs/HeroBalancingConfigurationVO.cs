using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs
{
    /// <summary>
    /// A hero's balancing, from the balancing spreadsheet: its configuration id, name and role.
    /// </summary>
    [Serializable]
    public class HeroBalancingConfigurationVO
    {
        public int Id;
        public string HeroName;
        public HeroTypes Type;
    }
}
