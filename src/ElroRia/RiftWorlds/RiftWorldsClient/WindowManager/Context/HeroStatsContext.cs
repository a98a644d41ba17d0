using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context
{
    /// <summary>
    /// Opens the popup that shows a hero's stats before and after an upgrade.
    /// </summary>
    public class HeroStatsContext : TransitionContext
    {
        public HeroStatsContext(int heroConfigId, HeroStatsVO previousStats, HeroStatsVO gainedStats)
        {
            HeroConfigId = heroConfigId;
            PreviousStats = previousStats;
            GainedStats = gainedStats;
        }

        public int HeroConfigId { get; private set; }

        public HeroStatsVO PreviousStats { get; private set; }

        public HeroStatsVO GainedStats { get; private set; }
    }
}
