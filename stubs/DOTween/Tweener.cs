// Stand-in for DOTween (DG.Tweening): Tweener, a tween of one value from its start to its end over its
// duration, with its ease; the start value is read when it starts playing (after its delay).
namespace DG.Tweening
{
    public class Tweener : Tween
    {
        private readonly TweenPlugin m_Plugin;
        private readonly float m_Duration;

        internal Tweener(object target, float duration, TweenPlugin plugin) : base(Ease.OutQuad)
        {
            m_Target = target;
            m_Duration = duration > 0f ? duration : 0f;
            m_Plugin = plugin;
        }

        internal override float Duration
        {
            get { return m_Duration; }
        }

        internal override void GoTo(float time)
        {
            m_Plugin.Capture();
            if (time >= m_Duration)
            {
                m_Plugin.ApplyEnd();
                return;
            }
            m_Plugin.Apply(EaseCurves.Evaluate(m_Ease, time / m_Duration, m_Overshoot));
        }

        internal override void Rewind()
        {
            m_Plugin.ApplyStart();
        }

        // From(): jumps to the given value now and tweens back to the current one.
        internal void SwapToFrom()
        {
            m_Plugin.SwapToFrom();
        }
    }
}
