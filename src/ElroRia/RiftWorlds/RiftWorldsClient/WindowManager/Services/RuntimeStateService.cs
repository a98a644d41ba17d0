/*
 * Stores at most one BaseRuntimeState per dialog name in a dictionary, and setting a state again
 * replaces the old one. Reads go through GetRuntimeState, which removes invalid entries when they
 * are read.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Services
{
    /// <summary>
    /// Keeps each dialog's runtime state while the game runs.
    /// </summary>
    public class RuntimeStateService
    {
        private readonly Dictionary<DialogNames, BaseRuntimeState> states = new Dictionary<DialogNames, BaseRuntimeState>();

        public void SetRuntimeState(DialogNames dialog, BaseRuntimeState state)
        {
            states[dialog] = state;
        }

        public void ClearRuntimeState(DialogNames dialog)
        {
            // Clearing a dialog that has no state does nothing, because Dictionary.Remove just
            // returns false.
            states.Remove(dialog);
        }

        public bool RuntimeStateExists(DialogNames dialog)
        {
            return GetRuntimeState(dialog) != null;
        }

        public BaseRuntimeState GetRuntimeState(DialogNames dialog)
        {
            BaseRuntimeState state;
            if (!states.TryGetValue(dialog, out state))
            {
                return null;
            }
            // A state that fails IsValid is removed when read, so RuntimeStateExists prunes it
            // too. A later read then returns null without calling IsValid again.
            if (!state.IsValid())
            {
                states.Remove(dialog);
                return null;
            }
            return state;
        }
    }
}
