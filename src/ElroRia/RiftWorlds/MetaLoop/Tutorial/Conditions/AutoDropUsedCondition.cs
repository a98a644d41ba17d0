/*
 * Met after the saved grid is loaded through LoadSavedGridSignal, and only until the next
 * successful battle start. The first poll subscribes to the grid signal. Its handler sets the flag
 * and switches the subscription to BattleStartSuccessSignal. That handler clears both the flag and
 * initialized, so the next poll subscribes to the grid signal again. Reset removes whichever
 * listener is currently attached.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Grid;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class AutoDropUsedCondition : BaseTutorialCondition
    {
        private bool conditionFulfilled;
        private bool initialized;

        public AutoDropUsedCondition()
        {
            conditionFulfilled = false;
            initialized = false;
        }

        public override bool IsConditionFulfilled()
        {
            // The subscription is made lazily on the first poll, so nothing listens before the
            // condition is evaluated.
            if (!initialized)
            {
                initialized = true;
                var signal = SignalRegistry.Get<LoadSavedGridSignal>();
                signal.AddListener(OnAutoDropUsed);
            }

            return conditionFulfilled;
        }

        private void OnAutoDropUsed()
        {
            conditionFulfilled = true;
            var signal = SignalRegistry.Get<LoadSavedGridSignal>();
            signal.RemoveListener(OnAutoDropUsed);
            var startSignal = SignalRegistry.Get<BattleStartSuccessSignal>();
            startSignal.AddListener(OnPlayPressed);
        }

        private void OnPlayPressed()
        {
            conditionFulfilled = false;
            var startSignal = SignalRegistry.Get<BattleStartSuccessSignal>();
            startSignal.RemoveListener(OnPlayPressed);
            
            // Clearing initialized makes the next IsConditionFulfilled call subscribe to the grid
            // signal again, which restarts the cycle.
            initialized = false;
        }

        public override void Reset()
        {
            base.Reset();
            if (initialized)
            {
                // conditionFulfilled shows which listener is attached: true means the battle start
                // listener, false means the grid listener.
                if (conditionFulfilled)
                {
                    var startSignal = SignalRegistry.Get<BattleStartSuccessSignal>();
                    startSignal.RemoveListener(OnPlayPressed);
                }
                else
                {
                    var gridSignal = SignalRegistry.Get<LoadSavedGridSignal>();
                    gridSignal.RemoveListener(OnAutoDropUsed);
                }
            }
            initialized = false;
            conditionFulfilled = false;
        }
    }
}
