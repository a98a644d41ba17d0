/*
 * Stat entry that shows evolution as star rows: the current count in CurrentStats, and the new
 * count animating into NextStars with an arrow between them. Previous stats hide the arrow and
 * clear the next row. Gained stats start the animated row and show the arrow. The row's
 * OnAnimationFinished is routed to OnSequenceFinished, so this entry reports its id once the stars
 * are done.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class EvolutionStarController : BaseHeroStats
    {
        BaseStarsController currentBaseStarsContainer;
        BaseAnimatedController nextStarsContainer;
        Image arrowImage;

        protected override void Awake()
        {
            base.Awake();

            currentBaseStarsContainer = GetUIComponent<BaseStarsController>("CurrentStars");
            nextStarsContainer = GetUIComponent<BaseAnimatedController>("NextStars");
            nextStarsContainer.OnAnimationFinished += OnSequenceFinished;

            arrowImage = GetUIComponent<Image>("arrow");
        }

        public override void SetPreviousStats(HeroStatsVO stats)
        {
            base.SetPreviousStats(stats);
            
            arrowImage.gameObject.SetActive(false);
            nextStarsContainer.Reset();
            currentBaseStarsContainer.ShowStars(stats.Star);
        }

        public override void SetGainedStats(HeroStatsVO stats)
        {
            base.SetGainedStats(stats);

            nextStarsContainer.ShowStars(stats.Star);
            arrowImage.gameObject.SetActive(true);
        }
    }
}
