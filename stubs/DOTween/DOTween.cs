// Stand-in for DOTween (DG.Tweening): DOTween, the entry point that makes sequences and generic tweens.
namespace DG.Tweening
{
    public static class DOTween
    {
        // An empty sequence, playing: parts appended in the same frame play from its start.
        public static Sequence Sequence()
        {
            return new Sequence();
        }

        // A tween of any float, read through the getter when it starts and written through the setter.
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(null, duration, new LerpPlugin<float>(getter, setter, endValue, LerpFloat));
        }

        internal static float LerpFloat(float a, float b, float t)
        {
            return a + (b - a) * t;
        }
    }
}
