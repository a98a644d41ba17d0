// Stand-in for DOTween (DG.Tweening): TweenSettingsExtensions, the settings of a new tween (ease, delay,
// loops, callback, From) and the building of sequences. Each returns the tween, for chaining.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t.SetEase(ease, EaseCurves.DefaultOvershoot);
        }

        // The overshoot is OutBack's (how far it passes the end) and OutFlash's count of flashes.
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            if (t != null)
            {
                t.m_Ease = ease;
                t.m_Overshoot = overshoot;
            }
            return t;
        }

        // Waits this long before starting; the start value is read after the wait.
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.m_Sequenced)
            {
                t.m_Delay = delay > 0f ? delay : 0f;
            }
            return t;
        }

        // Plays this many loops in all; -1 loops until killed, and then the callback never runs.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            return t.SetLoops(loops, LoopType.Restart);
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && !t.m_Sequenced)
            {
                t.m_Loops = loops < 0 ? -1 : (loops == 0 ? 1 : loops);
                t.m_LoopType = loopType;
            }
            return t;
        }

        // Called once, when the tween reaches its end (not when it is killed).
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.m_OnComplete = action;
            }
            return t;
        }

        // Turns the tween around: the value jumps to the given end now and tweens back to what it was.
        public static Tweener From(this Tweener t)
        {
            if (t != null && t.m_Active)
            {
                t.SwapToFrom();
            }
            return t;
        }

        // Adds a tween at the end of the sequence; the sequence plays it from then on.
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null)
            {
                s.Append(t);
            }
            return s;
        }

        // Adds a callback at the end of the sequence, called when the sequence reaches it.
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null)
            {
                s.AppendCallback(callback);
            }
            return s;
        }

        // Adds a wait at the end of the sequence.
        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null)
            {
                s.AppendInterval(interval);
            }
            return s;
        }
    }
}
