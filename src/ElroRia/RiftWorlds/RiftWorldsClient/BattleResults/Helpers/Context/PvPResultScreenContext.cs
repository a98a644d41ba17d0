using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context
{
    /// <summary>
    /// The result screen of a PvP battle, with the player's rank before and after it and the opponent's
    /// heroes defeated in it.
    /// </summary>
    public class PvPResultScreenContext : ResultScreenContext
    {
        public PvPResultScreenContext(bool hasPlayerWon, int stars, RewardVO reward, HeroVO leaderHero, PvPRankVO oldRank, PvPRankVO newRank, IReadyOnlyList<HeroVO> heroesDefeated)
            : base(BattleNatures.AgainstPlayer, hasPlayerWon, stars, reward, leaderHero)
        {
            OldRank = oldRank;
            NewRank = newRank;
            HeroesDefeated = heroesDefeated;
        }

        public PvPRankVO OldRank { get; private set; }

        public PvPRankVO NewRank { get; private set; }

        public IReadyOnlyList<HeroVO> HeroesDefeated { get; private set; }
    }
}
