/*
 * Every lookup except the top star value takes the star value first, and the level, where one is
 * asked, second.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the hero progression tables by star value and level.
    /// </summary>
    public interface IHeroProgressionConfigurationProvider
    {
        int GetMaximumLevel(int starLevel);

        int GetRequiredXp(int starLevel, int level);

        float GetAttributeModifier(int starLevel, int level);

        int GetPowerUpXpGain(int starLevel, int level);

        int GetPowerUpXpCost(int starLevel, int level);

        int GetMaxHeroStarLevel();

        /// <summary>
        /// Keyed by star value alone, with no level, and returned as a shop CostVO.
        /// </summary>
        CostVO GetEvolutionCost(int starLevel);
    }
}
