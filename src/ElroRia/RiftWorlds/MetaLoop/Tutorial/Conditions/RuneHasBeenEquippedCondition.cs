/*
 * Stays true once a rune equip response arrives. The first unmet poll subscribes to
 * RuneEquipResponseSignal; the handler unsubscribes and sets a flag that stays set until Reset.
 * Reset clears the flag and, if a subscription was made, removes the listener and allows a new
 * subscription.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class RuneHasBeenEquippedCondition : BaseTutorialCondition
    {
        private bool initialized;
        private bool runeHasBeenEquipped;

        public RuneHasBeenEquippedCondition()
        {
            initialized = false;
            runeHasBeenEquipped = false;
        }
        
        public override bool IsConditionFulfilled()
        {
            // This check comes before subscribing, so a fulfilled condition does no signal work.
            if (runeHasBeenEquipped)
            {
                return true;
            }
            
            if (!initialized)
            {
                initialized = true;
                SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().AddListener(OnRuneEquipped);
            }

            return false;
        }

        private void OnRuneEquipped(RuneVO rune)
        {
            SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().RemoveListener(OnRuneEquipped);
            runeHasBeenEquipped = true;
        }

        public override void Reset()
        {
            base.Reset();
            runeHasBeenEquipped = false;
            if (initialized)
            {
                SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().RemoveListener(OnRuneEquipped);
                // Clearing initialized lets the next poll subscribe again.
                initialized = false; 
            }
        }
    }
}
