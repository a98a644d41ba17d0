// Stand-in for DOTween (DG.Tweening): LoopType, how a looping tween starts its next loop.
namespace DG.Tweening
{
    public enum LoopType
    {
        // Each loop starts again from the start values.
        Restart
    }
}
