/*
 * Defines a hero reward entity that builds, on construction, a HeroRewardVO carrying the hero
 * config id taken from the possible-reward configuration's ItemId.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.impl
{
    /// <summary>
    /// A hero of the hero configuration its part names.
    /// </summary>
    public class HeroRewardEntity : ABaseRewardEntity
    {
        public HeroRewardEntity(PossibleRewardConfigurationVO possibleRewardConfiguration, int amount)
            : base(possibleRewardConfiguration, amount)
        {
            // This runs after the base constructor has been handed the configuration, so ConfigId
            // reads it from there; only the id goes into the VO.
            Reward = new HeroRewardVO { ConfigId = ConfigId };
        }

        /// <summary>
        /// This is read on each access rather than stored, so it always mirrors
        /// PossibleRewardConfiguration.ItemId.
        /// </summary>
        public int ConfigId
        {
            get { return PossibleRewardConfiguration.ItemId; }
        }

        public HeroRewardVO Reward { get; private set; }
    }
}
