/*
 * Spawns stars over time instead of all at once. InstantiateStars starts a recurring game timer
 * that calls ShowAnimatedStars every SpawnDelay seconds. Each tick has the subclass spawn one star
 * until the requested amount is reached, then the timer stops and OnAllStarsSpawned runs.
 * StarCount and StarAmountToSpawn are shared with subclasses.
 */
using ElroRia.RiftWorlds.Communication;
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public abstract class BaseAnimatedController : BaseStarsController
    {
        protected int StarAmountToSpawn;
        protected int StarCount;

        RecurrentGameTimedAction actionTimer;

        public GenericAction OnAnimationFinished;

        protected virtual float SpawnDelay
        {
            get { return 0.08f; }
        }

        protected override void InstantiateStars(int amount)
        {
            StarCount = 0;
            StarAmountToSpawn = amount;
            // Any run still in progress is removed first, so two timers never feed the same
            // counters.
            if (actionTimer != null)
            {
                var service = ServiceRegistry.Get<TimedActionService>();
                service.Remove(actionTimer);
            }
            actionTimer = TimedActionHelper.RecurrentGameAction(ShowAnimatedStars, 0, SpawnDelay);
        }

        void ShowAnimatedStars()
        {
            StarCount++;

            // The count goes up before the check. With amount 3, ticks 1 to 3 each spawn a star
            // and tick 4 ends the run. With amount 0, the run ends on the first tick.
            if (StarCount > StarAmountToSpawn)
            {
                var service = ServiceRegistry.Get<TimedActionService>();
                service.Remove(actionTimer);
                actionTimer = null;
                OnAllStarsSpawned();
                return;
            }

            SpawnStar();
        }

        protected virtual void SpawnStar()
        {
        }

        protected virtual void OnAllStarsSpawned()
        {
        }

    }
}
