// Stand-in for DOTween (DG.Tweening): LerpPlugin, a plugin that moves a value in a straight blend from its
// start to its end, read and written through a getter and a setter.
using System;

namespace DG.Tweening
{
    internal sealed class LerpPlugin<T> : TweenPlugin
    {
        private readonly DOGetter<T> m_Getter;
        private readonly DOSetter<T> m_Setter;
        // The blend of start and end at a progress, not clamped to [0, 1].
        private readonly Func<T, T, float, T> m_Lerp;
        private T m_Start;
        private T m_End;
        private bool m_Captured;

        internal LerpPlugin(DOGetter<T> getter, DOSetter<T> setter, T end, Func<T, T, float, T> lerp)
        {
            m_Getter = getter;
            m_Setter = setter;
            m_End = end;
            m_Lerp = lerp;
        }

        internal override void Capture()
        {
            if (!m_Captured)
            {
                m_Start = m_Getter();
                m_Captured = true;
            }
        }

        internal override void Apply(float eased)
        {
            m_Setter(m_Lerp(m_Start, m_End, eased));
        }

        internal override void ApplyStart()
        {
            if (m_Captured)
            {
                m_Setter(m_Start);
            }
        }

        internal override void ApplyEnd()
        {
            m_Setter(m_End);
        }

        internal override void SwapToFrom()
        {
            T current = m_Getter();
            m_Start = m_End;
            m_End = current;
            m_Captured = true;
            m_Setter(m_Start);
        }
    }
}
