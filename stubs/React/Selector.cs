// Stand-in for the React behaviour-tree package: Selector, children tried in order until one succeeds.
using System;

namespace React
{
    /// <summary>
    /// Tries its children in order, moving to the next in the same tick when one fails: succeeds when one
    /// succeeds, fails when the last fails.
    /// </summary>
    [Serializable]
    public class Selector : BranchNode
    {
        public override string IconName
        {
            get { return "selector"; }
        }

        protected override NodeResult ExecuteRunning()
        {
            while (ActiveChild != null)
            {
                NodeResult result = GetResultFromChild(ActiveChild);
                if (result != NodeResult.Failure)
                {
                    return result;
                }
                NextChild();
            }
            return NodeResult.Failure;
        }
    }
}
