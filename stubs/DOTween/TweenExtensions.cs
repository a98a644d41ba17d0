// Stand-in for DOTween (DG.Tweening): TweenExtensions, the controls of a playing tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // Stops the tween where it is, without completing it or calling its callback.
        public static void Kill(this Tween t)
        {
            if (t != null)
            {
                t.Kill();
            }
        }

        // False once the tween has completed or been killed.
        public static bool IsActive(this Tween t)
        {
            return t != null && t.m_Active;
        }

        // Tweens play from their creation and are never paused here, so there is nothing to resume.
        public static T Play<T>(this T t) where T : Tween
        {
            return t;
        }
    }
}
