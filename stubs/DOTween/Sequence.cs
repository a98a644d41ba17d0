// Stand-in for DOTween (DG.Tweening): Sequence, a tween made of tweens, callbacks and intervals played one
// after another on its own timeline. Its ease (Linear unless set) bends that timeline; its loops replay it
// from the start values of its parts.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private sealed class Entry
        {
            internal float At;
            internal Tween Tween;
            internal TweenCallback Callback;
            // Played to its end (or called) in the current loop.
            internal bool Done;
            // Touched in the current loop, so it has a start to go back to.
            internal bool Started;
        }

        private readonly List<Entry> m_Entries = new List<Entry>();
        private float m_Duration;

        internal Sequence() : base(Ease.Linear)
        {
        }

        internal override float Duration
        {
            get { return m_Duration; }
        }

        internal void Append(Tween tween)
        {
            if (tween == null || tween == this)
            {
                return;
            }
            tween.m_Sequenced = true;
            m_Entries.Add(new Entry { At = m_Duration, Tween = tween });
            m_Duration += tween.FullDuration;
        }

        internal void AppendCallback(TweenCallback callback)
        {
            m_Entries.Add(new Entry { At = m_Duration, Callback = callback });
        }

        internal void AppendInterval(float interval)
        {
            if (interval > 0f)
            {
                m_Duration += interval;
            }
        }

        internal override void GoTo(float time)
        {
            float timeline;
            if (time >= m_Duration)
            {
                timeline = m_Duration;
            }
            else
            {
                timeline = m_Duration * EaseCurves.Evaluate(m_Ease, time / m_Duration, m_Overshoot);
            }
            // The parts play in order, so callbacks and tweens that share a time run as they were appended.
            foreach (Entry entry in m_Entries)
            {
                if (entry.Done)
                {
                    continue;
                }
                if (timeline < entry.At - TimeEpsilon)
                {
                    break;
                }
                if (!m_Active)
                {
                    // A callback killed the sequence.
                    return;
                }
                entry.Started = true;
                if (entry.Callback != null || entry.Tween == null)
                {
                    entry.Done = true;
                    Fire(entry.Callback);
                    continue;
                }
                if (!entry.Tween.m_Active || entry.Tween.TargetDestroyed)
                {
                    entry.Tween.m_Active = false;
                    entry.Done = true;
                    continue;
                }
                entry.Done = entry.Tween.PlayNested(timeline - entry.At);
                if (!entry.Done)
                {
                    // A part still playing holds back those after it.
                    break;
                }
            }
        }

        internal override void Rewind()
        {
            for (int i = m_Entries.Count - 1; i >= 0; i--)
            {
                Entry entry = m_Entries[i];
                if (entry.Started && entry.Tween != null && entry.Tween.m_Active)
                {
                    entry.Tween.RewindNested();
                }
                entry.Started = false;
                entry.Done = false;
            }
        }

        internal override void Kill()
        {
            base.Kill();
            foreach (Entry entry in m_Entries)
            {
                if (entry.Tween != null)
                {
                    entry.Tween.Kill();
                }
            }
        }
    }
}
