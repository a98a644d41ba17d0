// Stand-in for the React behaviour-tree package: React.AI.MarkovModel, a guess of the next state from the past ones.
using System.Collections.Generic;
using UnityEngine;

namespace React.AI
{
    /// <summary>
    /// Counts, for each state pushed, which state was pushed after it; the next probable state is the one that
    /// most often followed the last state pushed (the lowest state on a tie).
    /// </summary>
    public class MarkovModel : MonoBehaviour
    {
        private readonly Dictionary<StateSpace, Dictionary<StateSpace, int>> followers = new Dictionary<StateSpace, Dictionary<StateSpace, int>>();
        private bool hasLast;
        private StateSpace last;

        /// <summary>
        /// Forgets every state pushed.
        /// </summary>
        public void Clear()
        {
            followers.Clear();
            hasLast = false;
        }

        public void PushState(StateSpace state)
        {
            if (hasLast)
            {
                Dictionary<StateSpace, int> counts;
                if (!followers.TryGetValue(last, out counts))
                {
                    counts = new Dictionary<StateSpace, int>();
                    followers[last] = counts;
                }
                int count;
                counts.TryGetValue(state, out count);
                counts[state] = count + 1;
            }
            last = state;
            hasLast = true;
        }

        /// <summary>
        /// False while nothing has ever followed the last state pushed.
        /// </summary>
        public bool NextProbableStateIs(StateSpace state)
        {
            Dictionary<StateSpace, int> counts;
            if (!hasLast || !followers.TryGetValue(last, out counts))
            {
                return false;
            }
            StateSpace best = state;
            int bestCount = -1;
            foreach (KeyValuePair<StateSpace, int> pair in counts)
            {
                if (pair.Value > bestCount || (pair.Value == bestCount && pair.Key < best))
                {
                    best = pair.Key;
                    bestCount = pair.Value;
                }
            }
            return best == state;
        }
    }
}
