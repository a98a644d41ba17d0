// Stand-in for DOTween (DG.Tweening): OffsetPlugin, a plugin that moves a value away from its start by an
// offset that changes with the progress (punch and shake) and ends back on the start.
using System;
using UnityEngine;

namespace DG.Tweening
{
    internal sealed class OffsetPlugin<T> : TweenPlugin
    {
        private readonly DOGetter<T> m_Getter;
        private readonly DOSetter<T> m_Setter;
        private readonly Func<T, Vector3, T> m_AddOffset;
        private readonly Func<float, Vector3> m_OffsetAt;
        private T m_Start;
        private bool m_Captured;

        internal OffsetPlugin(DOGetter<T> getter, DOSetter<T> setter, Func<T, Vector3, T> addOffset, Func<float, Vector3> offsetAt)
        {
            m_Getter = getter;
            m_Setter = setter;
            m_AddOffset = addOffset;
            m_OffsetAt = offsetAt;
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
            m_Setter(m_AddOffset(m_Start, m_OffsetAt(eased)));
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
            m_Setter(m_Start);
        }

        // An oscillation starts and ends on the current value: there is nothing to swap.
        internal override void SwapToFrom()
        {
            Capture();
        }
    }
}
