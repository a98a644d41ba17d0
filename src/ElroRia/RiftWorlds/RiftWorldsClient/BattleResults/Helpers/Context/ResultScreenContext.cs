using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context
{
    /// <summary>
    /// Opens the result screen of a battle: against whom it was fought, whether the player won, the
    /// stars won, the reward granted (null for none) and the leader of the player's team.
    /// </summary>
    public class ResultScreenContext : TransitionContext
    {
        public ResultScreenContext(BattleNatures battleType, bool hasPlayerWon, int stars, RewardVO reward, HeroVO leaderHero)
        {
            BattleType = battleType;
            HasPlayerWon = hasPlayerWon;
            Stars = stars;
            Reward = reward;
            LeaderHero = leaderHero;
        }

        public BattleNatures BattleType { get; private set; }

        public bool HasPlayerWon { get; private set; }

        public int Stars { get; private set; }

        public RewardVO Reward { get; private set; }

        public HeroVO LeaderHero { get; private set; }
    }
}
