// Stand-in for the React behaviour-tree package: Parallel, every child ticked each tick, ended by its policy.
using System;
using System.Collections.Generic;

namespace React
{
    /// <summary>
    /// Ticks each of its unfinished children every tick. FailIfOneFails fails as soon as a child fails and
    /// succeeds when all have succeeded; SucceedIfOneSucceeds succeeds as soon as a child succeeds and fails
    /// when all have failed. Children still running when it ends are reset.
    /// </summary>
    [Serializable]
    public class Parallel : BranchNode
    {
        public ParallelPolicy policy;

        private readonly List<BaseNode> finished = new List<BaseNode>();

        public override string IconName
        {
            get { return "parallel"; }
        }

        public override void Reset()
        {
            finished.Clear();
            base.Reset();
        }

        protected override NodeResult ExecuteRunning()
        {
            bool running = false;
            foreach (BaseNode child in children)
            {
                if (finished.Contains(child))
                {
                    continue;
                }
                NodeResult result = GetResultFromChild(child);
                if (result == NodeResult.Continue || result == NodeResult.Waiting)
                {
                    running = true;
                    continue;
                }
                finished.Add(child);
                if (policy == ParallelPolicy.FailIfOneFails && result == NodeResult.Failure)
                {
                    return NodeResult.Failure;
                }
                if (policy == ParallelPolicy.SucceedIfOneSucceeds && result == NodeResult.Success)
                {
                    return NodeResult.Success;
                }
            }
            if (running)
            {
                return NodeResult.Continue;
            }
            return policy == ParallelPolicy.FailIfOneFails ? NodeResult.Success : NodeResult.Failure;
        }
    }
}
