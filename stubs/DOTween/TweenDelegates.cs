// Stand-in for DOTween (DG.Tweening): the delegates of tween callbacks and of DOTween.To's getter and setter.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
