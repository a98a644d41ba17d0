/*
 * Counts rune powerup responses until a required number is reached, then reports the tutorial
 * condition as met. The first poll of IsConditionFulfilled that finds it unmet subscribes
 * OnRuneUpgraded to RunePowerupResponseSignal. Each response raises the count, or only successful
 * ones when requireSuccess is set. Once the target is reached, the listener unsubscribes itself.
 * Reset clears the count and drops a still-bound listener, so the condition can run again from
 * zero.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class RuneHasBeenUpgradedCondition : BaseTutorialCondition
    {
        /// <summary>
        /// Flag if the RunePowerupResponseSignal is bound
        /// </summary>
        private bool isSignalBound;
        /// <summary>
        /// Responses counted since construction or the last Reset. IsFulfilled compares this
        /// against requiredCount.
        /// </summary>
        private int runeHasBeenUpgradedCount;
        private bool requireSuccess;
        private int requiredCount;

        public RuneHasBeenUpgradedCondition()
        {
            isSignalBound = false;
            runeHasBeenUpgradedCount = 0;
            requireSuccess = false;
            requiredCount = 1;
        }

        /// <summary>
        /// A requiredCount of 0 or less makes the condition met at once, and no listener is ever
        /// bound.
        /// </summary>
        public RuneHasBeenUpgradedCondition(int requiredCount) : this()
        {
            this.requiredCount = requiredCount;

        }
        public RuneHasBeenUpgradedCondition(bool requireSuccess, int requiredCount) : this(requiredCount)
        {
            this.requireSuccess = requireSuccess;
        }

        private bool IsFulfilled
        {
            get { return runeHasBeenUpgradedCount >= requiredCount; }
        }

        public override bool IsConditionFulfilled()
        {
            if (IsFulfilled)
            {
                return true;
            }

            // Binding happens on the first unmet poll, so upgrades before that poll are not
            // counted. The flag stops the listener from being added twice.
            if (!isSignalBound)
            {
                isSignalBound = true;
                SignalRegistry<bool, RuneVO>.Get<RunePowerupResponseSignal>().AddListener(OnRuneUpgraded);
            }

            return false;
        }

        /// <summary>
        /// Example with requireSuccess true and requiredCount 2: responses false, true, true leave
        /// the count at 0, 1, 2. The third response meets the condition and removes the listener.
        /// </summary>
        private void OnRuneUpgraded(bool success, RuneVO rune)
        {
            if (requireSuccess)
            {
                if (success)
                {
                    ++runeHasBeenUpgradedCount;
                }
            }
            else
            {
                ++runeHasBeenUpgradedCount;
            }

            if (IsFulfilled)
            {
                // Unbind the signal, so its not triggered again later
                isSignalBound = false;
                SignalRegistry<bool, RuneVO>.Get<RunePowerupResponseSignal>().RemoveListener(OnRuneUpgraded);
            }
        }

        public override void Reset()
        {
            base.Reset();
            runeHasBeenUpgradedCount = 0;

            // Removes the listener only if it is still bound; a condition that was already met has
            // unbound itself.
            if (isSignalBound)
            {
                SignalRegistry<bool, RuneVO>.Get<RunePowerupResponseSignal>().RemoveListener(OnRuneUpgraded);
                isSignalBound = false;
            }
        }
    }
}
