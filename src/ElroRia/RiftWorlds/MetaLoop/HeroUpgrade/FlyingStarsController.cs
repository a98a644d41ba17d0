/*
 * Plays the big-star evolution animation. Stars from the StarComponantBig prefab spawn one per
 * base-class timer tick, and each flies in from a row above the container while shrinking from
 * eight times its size. Arrivals are counted, and once every requested star has landed, the
 * StarVfx child is shown after 0.1 s and OnAnimationFinished is raised. The all-spawned hook is
 * left empty so that completion waits for the arrivals, not for spawning.
 */
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using UniExtensions;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class FlyingStarsController : BaseAnimatedController
    {
        protected override float PreferredHeight
        {
            get { return 58; }
        }

        protected override float PreferredWidth
        {
            get { return 60; }
        }

        protected override string PathToAnimationContainer
        {
            get { return "Prefabs/MetaLoop/HeroUpgrade/StarComponantBig"; }
        }

        GameObject vfx;
        int flyingStarsCount;

        protected override void Awake()
        {
            base.Awake();
            vfx = gameObject.FindChild("StarVfx");
        }

        protected override void InstantiateStars(int amount)
        {
            base.InstantiateStars(amount);
            // The arrival count is reset in the same call that starts the timer, before any tick
            // can spawn a star.
            flyingStarsCount = 0;
        }

        protected override void SpawnStar()
        {
            var starGameObject = StarComponant.Spawn(transform);
            Stars.Add(starGameObject);
            var flyingStar = starGameObject.GetComponentInChildren<FlyingStarComponant>();
            // StarCount is 1 for the first star. With 3 stars the base x is -3*60/2 = -90, and
            // adding 60, 120 and 180 gives -30, 30 and 90, all at height 680.
            Vector3 position = new Vector3(-StarAmountToSpawn*60/2, 680, 0);
            position += new Vector3(StarCount*60, 0, 0);
            flyingStar.AnimateAndShowEffect(position, new Vector3(8, 8, 8));
            flyingStar.OnStarAnimationFinished += OnStarAnimationFinished;
        }

        protected override void OnAllStarsSpawned()
        {}

        void OnStarAnimationFinished(FlyingStarComponant flyingStar)
        {
            flyingStarsCount++;
            flyingStar.OnStarAnimationFinished -= OnStarAnimationFinished;
            if (flyingStarsCount >= StarAmountToSpawn)
                TimedActionHelper.GameActionIn(ShowVfx, 0.1f);
        }

        void ShowVfx()
        {
            vfx.SetActive(true);
            GenericEventHandlerHelper.Fire(OnAnimationFinished);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // The vfx is hidden on every enable, so it appears only after a run has finished.
            vfx.SetActive(false);
        }
    }
}
