using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs
{
    /// <summary>
    /// A hero to place from its configuration: where, which configuration, its star value and level, and
    /// its team.
    /// </summary>
    public class SpawnHeroFromDataVO
    {
        public SpawnHeroFromDataVO(SpawnZoneVO zone, int configurationId, int stars, int level, Teams team)
        {
            Zone = zone;
            ConfigurationId = configurationId;
            Stars = stars;
            Level = level;
            Team = team;
        }

        public SpawnZoneVO Zone { get; private set; }

        public int ConfigurationId { get; private set; }

        public int Stars { get; private set; }

        public int Level { get; private set; }

        public Teams Team { get; private set; }
    }
}
