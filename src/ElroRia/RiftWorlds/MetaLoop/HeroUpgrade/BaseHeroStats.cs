/*
 * Base class for one entry in the hero stat comparison. It stores the current and gained
 * HeroStatsVO and an id given by Initialize. When a subclass's gain animation calls
 * OnSequenceFinished, it reports that id through gainedValueAnimationFinished. Several members are
 * empty hooks for subclasses to fill in.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class BaseHeroStats : BaseUI
    {
        protected BaseLabel PreviousValueLabel;
        protected IncrementedCounterLabel GainedValueLabel;

        protected HeroStatsVO GainedStats;
        protected HeroStatsVO CurrentStats;

        public GenericAction<int> gainedValueAnimationFinished;

        int statId;

        public virtual void Initialize(int id)
        {
            statId = id;
        }

        public virtual void SetPreviousStats(HeroStatsVO stats)
        {
            CurrentStats = stats;

            // Receiving previous stats is what makes the entry visible.
            SetVisible(true);
        }

        public virtual void SetGainedStats(HeroStatsVO stats)
        {
            GainedStats = stats;
        }

        public virtual void SetDurationAndStartValue(float duration, bool useOldValue = false)
        {
        }

        public virtual void Reset()
        {
        }

        protected void OnSequenceFinished()
        {
            GenericEventHandlerHelper.Fire(gainedValueAnimationFinished, statId);
        }

        protected virtual void AnimateGainedValue()
        {}

        protected virtual void HideStats(bool hide)
        {
            // Passing true activates the game object and passing false deactivates it.
            gameObject.SetActive(hide);
        }
    }
}
