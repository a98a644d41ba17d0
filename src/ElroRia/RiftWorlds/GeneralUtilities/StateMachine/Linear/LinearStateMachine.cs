using System.Collections.Generic;

namespace ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear
{
    /// <summary>
    /// Runs its states one after another in the order they were added: each is entered when the one
    /// before it reports completion, and the sequence ends after the last.
    /// </summary>
    public class LinearStateMachine
    {
        private readonly List<ILinearState> states = new List<ILinearState>();
        private int currentIndex = -1;

        public void AddState(ILinearState state)
        {
            states.Add(state);
        }

        /// <summary>
        /// Enters the first state. A state may complete at once, inside its EnterState.
        /// </summary>
        public void StartSequence()
        {
            currentIndex = -1;
            EnterNextState();
        }

        private void EnterNextState()
        {
            currentIndex++;
            if (currentIndex >= states.Count)
            {
                return;
            }

            int enteredIndex = currentIndex;
            states[enteredIndex].EnterState(() => OnStateCompleted(enteredIndex));
        }

        /// <summary>
        /// Only the completion of the current state moves on, so a state reporting twice does not
        /// skip the next one.
        /// </summary>
        private void OnStateCompleted(int index)
        {
            if (index == currentIndex)
            {
                EnterNextState();
            }
        }
    }
}
