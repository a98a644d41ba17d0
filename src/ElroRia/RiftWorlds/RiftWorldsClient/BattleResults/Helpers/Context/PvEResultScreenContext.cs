using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context
{
    /// <summary>
    /// The result screen of a PvE battle, with the XP each hero of the team gained.
    /// </summary>
    public class PvEResultScreenContext : ResultScreenContext
    {
        public PvEResultScreenContext(bool hasPlayerWon, int stars, RewardVO reward, HeroVO leaderHero, IReadyOnlyList<HeroXpGainVO> heroXpGain)
            : base(BattleNatures.AgainstAI, hasPlayerWon, stars, reward, leaderHero)
        {
            HeroXpGain = heroXpGain;
        }

        public IReadyOnlyList<HeroXpGainVO> HeroXpGain { get; private set; }
    }
}
