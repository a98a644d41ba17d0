// Stand-in for the React behaviour-tree package: Sequence, children run in order until one fails.
using System;

namespace React
{
    /// <summary>
    /// Runs its children in order, as every BranchNode does by default: fails when one fails, succeeds after
    /// the last.
    /// </summary>
    [Serializable]
    public class Sequence : BranchNode
    {
        public override string IconName
        {
            get { return "sequence"; }
        }
    }
}
