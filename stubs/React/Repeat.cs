// Stand-in for the React behaviour-tree package: Repeat, a loop over its children.
using System;

namespace React
{
    /// <summary>
    /// Runs its children as a sequence count times (for ever when count is 0 or less), starting each round at
    /// the tick after the last one succeeded; fails when a round fails, succeeds after the last round.
    /// </summary>
    [Serializable]
    public class Repeat : BranchNode
    {
        public int count;

        private int rounds;

        public override string IconName
        {
            get { return "repeat"; }
        }

        public override void Reset()
        {
            rounds = 0;
            base.Reset();
        }

        protected override NodeResult ExecuteRunning()
        {
            NodeResult result = base.ExecuteRunning();
            if (result != NodeResult.Success)
            {
                return result;
            }
            rounds++;
            if (count > 0 && rounds >= count)
            {
                return NodeResult.Success;
            }
            currentIndex = 0;
            return NodeResult.Continue;
        }
    }
}
