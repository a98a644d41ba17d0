// Stand-in for the React behaviour-tree package: Inverter, a "not" over its children.
using System;

namespace React
{
    /// <summary>
    /// Runs its children as a sequence and turns the sequence's success into failure and its failure into
    /// success.
    /// </summary>
    [Serializable]
    public class Inverter : BranchNode
    {
        public override string IconName
        {
            get { return "inverter"; }
        }

        protected override NodeResult ExecuteRunning()
        {
            NodeResult result = base.ExecuteRunning();
            if (result == NodeResult.Success)
            {
                return NodeResult.Failure;
            }
            if (result == NodeResult.Failure)
            {
                return NodeResult.Success;
            }
            return result;
        }
    }
}
