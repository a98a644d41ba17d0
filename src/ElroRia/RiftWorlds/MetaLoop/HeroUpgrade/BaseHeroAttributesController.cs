/*
 * Shows one numeric hero attribute as a previous value plus an animated gained difference.
 * Subclasses choose the attribute by overriding GetValue. SetPreviousStats labels the current
 * value. SetGainedStats shows the difference between the new stats and the stored ones, then
 * pulses the gained container, and that pulse ends in OnSequenceFinished. Initialize and Reset
 * hide both the element and the gained container.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class BaseHeroAttributesController : BaseHeroStats
    {
        protected GameObject GainedValuesContainer;

        protected override void Awake()
        {
            base.Awake();

            PreviousValueLabel = GetUIComponent<BaseLabel>("Values/PrevValue");

            GainedValuesContainer = GetGameObject("Values/GainedValueContainer");
            GainedValueLabel = GetUIComponent<IncrementedCounterLabel>("Values/GainedValueContainer/GainedValue");
        }

        public override void Initialize(int id)
        {
            base.Initialize(id);

            // The element stays hidden until SetPreviousStats calls the base method, which makes
            // it visible again.
            SetVisible(false);
            GainedValuesContainer.SetActive(false);
        }

        public override void SetGainedStats(HeroStatsVO stats)
        {
            base.SetGainedStats(stats);

            GainedValuesContainer.SetActive(true);
            // SetPreviousStats must run first so that CurrentStats is set. For example, a stored
            // value of 40 and a new value of 55 label the gain as 15.
            int gainedValue = GetValue(stats) - GetValue(CurrentStats);
            GainedValueLabel.SetLabel(gainedValue.ToString());
            AnimateGainedValue();
        }

        public override void SetDurationAndStartValue(float duration, bool useOldValue)
        {
            // With useOldValue the counter restarts from the number currently shown, and that text
            // must parse as an int.
            int startValue = useOldValue ? int.Parse(GainedValueLabel.GetText) : 0;
            GainedValueLabel.SetDurationAndStartValue(duration, startValue);
        }

        public override void SetPreviousStats(HeroStatsVO stats)
        {
            base.SetPreviousStats(stats);

            int value = GetValue(stats);
            // HideStats passes its argument straight to SetActive, so a value above zero keeps the
            // element active and a value of zero or less deactivates it.
            HideStats(value > 0);
            PreviousValueLabel.SetLabel(value.ToString());
        }

        public override void Reset()
        {
            base.Reset();

            SetVisible(false);
            GainedValuesContainer.SetActive(false);
        }

        protected virtual int GetValue(HeroStatsVO stats)
        {
            return 0;
        }

        protected override void AnimateGainedValue()
        {
            // Scales up to 110% over 0.1 s and back to normal over 0.01 s. OnSequenceFinished then
            // reports this entry's id.
            Vector3[] scales =
            {
                new Vector3(1.1f, 1.1f, 1f),
                Vector3.one,
            };

            float[] scaleTimes =
            {
                0.1f,
                0.01f,
            };
            UIAnimationManager.Instance.ScaleSequence(GainedValuesContainer.transform, scales, scaleTimes, 2, OnSequenceFinished);
        }
    }
}
