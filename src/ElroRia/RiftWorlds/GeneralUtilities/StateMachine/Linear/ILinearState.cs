using System;

namespace ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear
{
    /// <summary>
    /// One step of a LinearStateMachine.
    /// </summary>
    public interface ILinearState
    {
        /// <summary>
        /// Starts the state; it calls onComplete once it is done, which enters the next state.
        /// </summary>
        void EnterState(Action onComplete);
    }
}
