/*
 * Spawns stars one at a time on the base class's timer. Each star is a pooled copy of the star
 * prefab placed under this transform, and a DOTween tween grows it from zero to full scale over
 * ScaleDelay seconds. OnAnimationFinished fires once the last star has spawned, not when its scale
 * tween ends.
 */
using DG.Tweening;
using UnityEngine;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class AnimatedStarsController : BaseAnimatedController
    {
        protected virtual float ScaleDelay
        {
            get { return 0.1f; }
        }

        protected override void OnAllStarsSpawned()
        {
            GenericEventHandlerHelper.Fire(OnAnimationFinished);
        }

        protected override void SpawnStar()
        {
            GameObject starGameObject = StarComponant.Spawn(transform);
            Stars.Add(starGameObject);
            starGameObject.transform.localScale = Vector3.zero;
            starGameObject.transform.DOScale(Vector3.one, ScaleDelay);
        }

    }
}
