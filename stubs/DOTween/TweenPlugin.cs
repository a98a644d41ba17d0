// Stand-in for DOTween (DG.Tweening): TweenPlugin, what a tweener drives: it reads the start value when the
// tween starts, writes the value for an eased progress, and writes the exact end value on the last step.
namespace DG.Tweening
{
    internal abstract class TweenPlugin
    {
        // Reads the start value, once: the first time the tween runs (after its delay), or at From().
        internal abstract void Capture();

        // Writes the value at the eased progress (0 = start, 1 = end; Back and Elastic pass beyond).
        internal abstract void Apply(float eased);

        internal abstract void ApplyStart();

        internal abstract void ApplyEnd();

        // From(): the given end becomes the start, the current value the end, and the value jumps to the start.
        internal abstract void SwapToFrom();
    }
}
