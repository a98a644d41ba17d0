// Stand-in for DOTween (DG.Tweening): Ease, the easing curves the game picks for its tweens.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InCubic,
        OutCubic,
        InQuart,
        OutQuart,
        OutBack,
        OutElastic,
        OutBounce,
        OutFlash
    }
}
